// Stand-in for the Bugly crash report SDK for Unity (BuglyAgent): calls are taken and do nothing more.
public static class BuglyAgent
{
    public static void InitWithAppId(string appId)
    {
    }

    public static void EnableExceptionHandler()
    {
    }

    public static void SetUserId(string userId)
    {
    }
}
