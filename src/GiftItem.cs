/*
 * A gift entry that caches its name text, info text and icon image by child name in Start; Params
 * has an empty body.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftItem : MonoBehaviour
{
    Text itemName;
    Text itemInfo;
    Image icon;
    // Use this for initialization
    void Start()
    {
        itemName = transform.FindChildRecursive("ItemName").GetComponent<Text>();
        itemInfo = transform.FindChildRecursive("ItemInfo").GetComponent<Text>();
        icon = transform.FindChildRecursive("ItemIcon").GetComponent<Image>();
    }

    public void Params(string[] info, int image)
    {
      
    }
}
