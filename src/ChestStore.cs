/*
 * Shows its GameObject only when the store page switched to is the chest store, and hides it for
 * every other page.
 */
using UnityEngine;

public class ChestStore : MonoBehaviour, IStoreView
{
	public readonly StorePart part = StorePart.ChestStore;

	public void OnOtherShow (StorePart part)
	{
		if (this.part == part) {
			gameObject.transform.gameObject.SetActive (true);
		} else {
			gameObject.transform.gameObject.SetActive (false);
		}
	}
}
