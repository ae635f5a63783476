/*
 * Shows its GameObject only when OnOtherShow receives GemAndCoinStore and hides it for every other
 * store part.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class GemAndCoinStore : MonoBehaviour,IStoreView
{
    #region View
    #endregion

    public readonly StorePart part = StorePart.GemAndCoinStore;
    public void OnOtherShow(StorePart part)
    {
        if (this.part == part)
        {
            transform.gameObject.SetActive(true);
        }
        else
        {
            transform.gameObject.SetActive(false);
        }
    }
}
