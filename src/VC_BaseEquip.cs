/*
 * Abstract base for equipment cells; subclasses supply id, Replace and Upgrade, while SetParams
 * and GetIconTF default to doing nothing.
 */
using UnityEngine;


public abstract class VC_BaseEquip : MonoBehaviour {
    public abstract uint id{get;}

    public virtual void SetParams(uint id, Equipment equipment = null)
	{
	}
	public abstract void Replace(uint id);
	public abstract void Upgrade(uint id);
	public virtual Transform GetIconTF()
	{
		return null;
	}
}
