/*
 * Base behaviour whose fixed-step and render update hooks are empty virtual methods.
 */
using PK2;
using UnityEngine;
using UnityEngine.EventSystems;

public abstract class MonoBase : MonoBehaviour, IFixedUpdate, IRenderUpdate
{
    public virtual void OnRenderUpdate()
    {
    }

    public virtual void OnFixedUpdate()
    {
    }
}
