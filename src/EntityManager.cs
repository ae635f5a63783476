/*
 * Keeps one process-wide registry that maps each Etype to at most one Entity, so other code can
 * look up, test for, register, remove or run an action over entities by type. The instance is
 * created lazily on first access to Instance, whose getter is synchronized so concurrent first
 * calls create only one.
 */
using System;
using System.Collections.Generic;
using Pk2Proto;

public class EntityManager   {

    /// <summary>
    /// 单件实例
    /// </summary>
    static EntityManager instance = null;
    Dictionary<Etype, Entity> m_EntityMap = new Dictionary<Etype, Entity>();
    // 单件实例啊。。。
    static public EntityManager Instance
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        get
        {
            if (instance == null)
                instance = new EntityManager();

            return instance;
        }
    }

    public Dictionary<Etype, Entity>.Enumerator GetEntityEnumerator()
    {
        return m_EntityMap.GetEnumerator();
    }

    public Entity GetEntity(Etype type)  {
        if(m_EntityMap.ContainsKey(type))
            return m_EntityMap[type];

        return null;	
    }

    public bool HasEntity(Etype type)  {
        return m_EntityMap.ContainsKey(type);
    }

    /// <summary>
    /// With no filter the action runs on every entity; otherwise it runs only on those the
    /// predicate accepts. Registering or removing entities inside the action changes the dictionary
    /// mid-enumeration, which makes the enumerator throw.
    /// </summary>
    public void Action(Action<Entity> action, Predicate<Entity> filter = null)  {
        if(filter == null)  {
            foreach(KeyValuePair<Etype, Entity> keyVal in m_EntityMap)  {
                action(keyVal.Value);
            }
        }  else  {
            foreach(KeyValuePair<Etype, Entity> keyVal in m_EntityMap)  {
                if(filter(keyVal.Value))
                    action(keyVal.Value);
            }
        }
    }

    /// <summary>
    /// Removes by type, not by reference, so whatever entity is registered under this entity's type
    /// is dropped even if it is another instance.
    /// </summary>
    public void RemoveEntity(Entity entity)  {
        if(m_EntityMap.ContainsKey(entity.GetEntityType()))  {
            m_EntityMap.Remove(entity.GetEntityType()) ;
        }
    }

    /// <summary>
    /// A second entity with the same type replaces the first rather than throwing.
    /// </summary>
    public void RegisterEntity(Entity entity)
    {
        if (!m_EntityMap.ContainsKey(entity.GetEntityType()))
        {
            m_EntityMap.Add(entity.GetEntityType(), entity);
        }
        else
            m_EntityMap[entity.GetEntityType()] = entity;
    }
}
