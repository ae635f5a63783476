#if UNITY_2017_4_OR_NEWER 
using UnityEngine.Scripting;
#endif

namespace XLua
{
    public enum LazyMemberTypes
    {
        Method = 0,
        FieldGet = 1,
        FieldSet = 2,
        PropertyGet = 3,
        PropertySet = 4,
        Event = 5,
    }

    public interface RawObject
    {
        object Target { get; }
    }
}
