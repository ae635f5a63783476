/*
 * On Awake, moves the pool root to x = 500 and initializes the ObjectPool singleton.
 */
using UnityEngine;
namespace PK2
{
    public class ObjectPoolRoot : MonoBehaviour
    {
        // Use this for initialization
        void Awake()
        {
            //将缓存池的根物体放在场景看不到的地方
            transform.position = new Vector3(500, 0, 0);
            Singleton<ObjectPool>.Instance.Init();
        }

    }
}
