/*
 * A two-level dictionary whose outer key maps to an inner dictionary from the second key to the
 * stored value.
 */
using System.Collections.Generic;

public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
	public MultiKeyDictionary()
	{
	}

	public new Dictionary<T2, T3> this[T1 key]
	{
		// Reading a missing outer key adds an empty inner dictionary and returns it, so lookups
		// never return null.
		get
		{
			if (!this.ContainsKey(key))
			{
				this.Add(key, new Dictionary<T2, T3>());
			}

			Dictionary<T2, T3> v;
			base.TryGetValue(key, out v);

			return v;
		}
	}
    public bool ContainsKey(T1 key1, T2 key2) {
        Dictionary<T2, T3> v;
        base.TryGetValue(key1, out v);
        if (v == null)
            return false;
        return v.ContainsKey(key2);
    }
}
