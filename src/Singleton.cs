/// <summary>
/// Lazily creates one instance of T on first Instance access, under a lock so concurrent first
/// calls construct only one, and calls Init once right after construction.
/// </summary>
public class Singleton<T> where T : Singleton<T>, new()
{
    private static T _instance;
    private static object syncRoot = new object();
    public static T Instance
    {
        get
        {
            lock (syncRoot)
            {
                if (_instance == null)
                {
                    if (_instance == null)
                    {
                        _instance = new T();
                        _instance.Init();
                    }
                }
            }
            return _instance;
        }
    }

    public virtual void Init()
    {

    }
}
