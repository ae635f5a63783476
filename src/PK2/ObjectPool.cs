/*
 * Keeps reusable GameObjects in one stack per PoolType, keyed by the enum's int value, with every
 * cached object parented under the scene's ObjectPoolRoot. RegisterType stores a prefab and starts
 * warm-up cloning. Get pops a cached object or clones the registered prefab. Release deactivates
 * an object and pushes it back. Get returns null when the type has no stack, or when its stack is
 * empty and no prefab is registered.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SGF.Unity;

namespace PK2
{
    public class ObjectPool : Singleton<ObjectPool>
    {
        private Dictionary<int, Stack<GameObject>> pools;
        private Dictionary<int, GameObject> prefabs;
        private Transform root;//所有缓存的物体都放这个根物体下

        public ObjectPool()
        {
            pools = new Dictionary<int, Stack<GameObject>>();
            prefabs = new Dictionary<int, GameObject>();
            // An ObjectPoolRoot must already be in the scene when the pool is built, because its
            // transform becomes the parent of all cached objects.
            root = GameObject.FindObjectOfType<ObjectPoolRoot>().transform;
        }

        /// <summary>
        /// 根据类型获取一个物体
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public GameObject Get(PoolType type)
        {
            GameObject go = null;
            Stack<GameObject> stack = null;
            int typeValue = (int)type;
            //缓存池中有东西, 从缓存池中取
            if (pools.TryGetValue(typeValue, out stack))
            {
                // Objects popped here keep the inactive state that Release gave them, while fresh
                // clones take the prefab's own active state.
                if (stack.Count > 0)
                    go = stack.Pop();
                else
                {
                    //缓存池中没有东西, 则先找到预设体, 再通过预设体来一个克隆
                    GameObject prefabGo = null;
                    if (prefabs.TryGetValue(typeValue, out prefabGo))
                        go = UnityEngine.Object.Instantiate(prefabGo, root);
                }
            }
            return go;
        }

        /// <summary>
        /// 释放物体, 将物体放到缓存池中
        /// </summary>
        /// <param name="type"></param>
        /// <param name="go"></param>
        public void Release(PoolType type, GameObject go)
        {
            Stack<GameObject> stack = null;
            go.SetActive(false);
            //缓存的物体都放在其对应的根物体下面
            go.transform.SetParent(root, false); ;
            int typeValue = (int)type;
            if (pools.TryGetValue(typeValue, out stack))
            {
                //将物体放到其类型对应的缓存池中
                stack.Push(go);
            }
            else
            {
                // Releasing a type that was never registered still creates its stack, so objects
                // can be pooled before any prefab exists.
                stack = new Stack<GameObject>();
                stack.Push(go);
                pools.Add(typeValue, stack);
            }
        }

        /// <summary>
        /// 注册物体类型, 给缓存池使用
        /// </summary>
        /// <param name="prefab">物体预设</param>
        /// <param name="type">物体类型</param>
        public void RegisterType(PoolType type, GameObject prefab, int count = 0)
        {
            if (prefab == null)
                return;
            //如果已经添加了该类型的预设，则无需再添加
            int typeValue = (int)type;
            // A repeated registration of the same type does nothing, including its count.
            if (prefabs.ContainsKey(typeValue) == true)
                return;
            prefabs.Add(typeValue, prefab);

            Stack<GameObject> stack = null;
            if (pools.TryGetValue(typeValue, out stack))
            {
                // Objects released before the prefab was registered are destroyed, so the stack
                // then holds only clones of this prefab.
                while (stack.Count != 0)
                    GameObject.Destroy(stack.Pop());
            }
            else
            {
                stack = new Stack<GameObject>();
                pools.Add(typeValue, stack);
            }

            // Warm-up clones arrive over later frames, so the stack can be short right after this
            // call.
            MonoHelper.StartCoroutine(CacheObject(count, prefab, stack));
        }

        IEnumerator CacheObject(int count, GameObject prefab, Stack<GameObject> stack)
        {
            // Makes one clone per step: the first at once, then one after each yield, so a count
            // of 3 spans three frames.
            while (count != 0)
            {
                var go = GameObject.Instantiate(prefab, root);
                stack.Push(go);
                count--;
                yield return null;
            }
        }

        public void ClearType(PoolType type)
        {
        }

        /// <summary>
        /// 清除所有缓存池
        /// </summary>
        public void ClearAll()
        {
            // Drops only the lookup entries, so any type can then be registered again.
            prefabs.Clear();
            pools.Clear();
        }

        public void ClearGo()
        {
        }

        public void Init()
        {
        }
    }

}
