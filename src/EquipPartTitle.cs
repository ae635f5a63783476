/*
 * Header cell for a scrolling list that shows one equipment type's clicked icon and localized
 * name, both taken from EquipPartHelper. The scroll view drives it through
 * IScrollRectExCallBack1.ScrollCellIndex, which calls SetParams, and Init caches the child image
 * and text once. GetCellIndex and ReceiveMsg throw NotSupportedException, so callers cannot use
 * them on this cell.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
using Google.Protobuf;

public class EquipPartTitle : MonoBehaviour, IScrollRectExCallBack1
{
    private string partName;
    public Pk2Proto.Part part;
    private Text partText;
    private Image partImage;

    bool inited = false;

    public void SetParams(Pk2Proto.Part part)
    {
        Init();
        this.part = part;
        partName = EquipPartHelper.GetString(part);
        partImage.sprite = ResourceManager.Instance.Load<Sprite>(EquipPartHelper.GetTexPath(part, true));
        partImage.SetNativeSize();
        partText.text = partName;
    }

    void Init()
    {
        if (inited)
            return;

        inited = true;
        partImage = transform.FindChildRecursive("EquipTypeImage").GetComponentInChildren<Image>();
        partText = transform.FindChildRecursive("EquipTypeText").GetComponent<Text>();
    }

    public void ScrollCellIndex(int idx)
    {
        // The cell index is cast straight to a Part, so cell i shows part i in EquipPartHelper's
        // table order.
        SetParams((Pk2Proto.Part)idx);
    }

    public int GetCellIndex()
    {
        throw new System.NotSupportedException();
    }
    public void OnPoolDispose()
    {
    }
    public GameObject prefab { get; set; }
    public void ReceiveMsg(IMessage message)
    {
        throw new System.NotSupportedException();
    }

    Transform IScrollRectExCallBack1.transform
    {
        get
        {
            return transform;
        }
    }
}
