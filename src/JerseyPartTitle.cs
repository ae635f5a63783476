/*
 * Shows one jersey part as a scroll-list cell: the part's name and its sprite, sized to the
 * sprite's native size. The scroller drives the cell through the IScrollRectExCallBack1 members,
 * passing an int index that is cast straight to Part, and GetCellIndex casts the stored part back.
 * Child components are looked up once, on first use.
 */
#region using

using PK2;
using Pk2Proto;
using UnityEngine;
using Google.Protobuf;
using UnityEngine.UI;

#endregion

public class JerseyPartTitle : MonoBehaviour, IScrollRectExCallBack1
{
    #region 成员

    private string     partName;
    public  Part       part;
    private Text       partText;
    private Image      partImage;
    private bool       inited;

    #endregion

    #region 方法

    /// <summary>
    /// Init runs first so the cached Image and Text exist before they are written; later calls skip
    /// the lookup.
    /// </summary>
    public void SetParams(Part part)
    {
        Init();

        this.part = part;
        partName       = JerseyPartHelper.GetPartName(part);
        partImage.sprite = ResourceManager.Instance.Load<Sprite>(JerseyPartHelper.GetTexPath(part, true));
        partImage.SetNativeSize();
        partText.text  = partName;
    }

    private void Init()
    {
        if (inited)
            return;

        inited     = true;
        partImage  = transform.FindChildRecursive("JerseyPartImage").GetComponentInChildren<Image>();
        partText   = transform.FindChildRecursive("JerseyPartText").GetComponent<Text>();
    }

    #endregion

    /// <summary>
    /// The index is used as the Part's numeric value, so index 3 shows the Part whose value is 3,
    /// and GetCellIndex returns 3 again.
    /// </summary>
    public void ScrollCellIndex(int idx)
    {
        SetParams((Part) idx);
    }

    public int GetCellIndex()
    {
        return (int) part;
    }

    public void OnPoolDispose()
    {
        
    }

    public GameObject prefab { get; set; }
    public void ReceiveMsg(IMessage message)
    {
    }

    Transform IScrollRectExCallBack1.transform
    {
        get { return base.transform; }
    }
}
