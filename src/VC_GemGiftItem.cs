/*
 * Caches the name, count and icon widgets of a gem gift entry in Start; SetParams accepts an int
 * and changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
public class VC_GemGiftItem : MonoBehaviour {
    Text name;
    Text count;
    Image icon;
    void Start ()
    {
        name = transform.FindChildRecursive("ItemName").GetComponent<Text>();
        count = transform.FindChildRecursive("ItemCount").GetComponent<Text>();
        icon = transform.FindChildRecursive("ItemIcon").GetComponent<Image>();
    }

    public void SetParams(int equipData)
    {

    }

}
