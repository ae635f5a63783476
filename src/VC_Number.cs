/*
 * Shows one jersey-number entry in a backpack list, with its rarity icon, number icon, owned
 * count, attribute text and a new-marker. Show binds the entry to a number ID and a click
 * callback, wires up child components on its first call, and hides the object when the owned count
 * is zero. A click marks the number as looked at in Tips, hides the marker, and passes the ID and
 * PopDummy's world position to the callback. Refresh runs Show again with the stored values.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 背包号码预制体的部分逻辑层实现。
/// </summary>
public class VC_Number : MonoBehaviour
{
    /// <summary>
    /// 员工数值加成显示。
    /// </summary>
    private Text AttrText;

    /// <summary>
    /// 号码icon。
    /// </summary>
    private Image NumberIcon;

    /// <summary>
    /// 号码稀有度icon。
    /// </summary>
    private Image RarityIcon;

    /// <summary>
    /// 红色文本框，显示号码数量。
    /// </summary>
    private Text CountText;

    /// <summary>
    /// 点击按钮。
    /// </summary>
    private Button ShowButton;

    /// <summary>
    /// 红色感叹号NEW。
    /// </summary>
    private Image newImage;

    /// <summary>
    /// Number对象唯一标识。
    /// </summary>
    public uint numberId { get; private set; }

    /// <summary>
    /// 是否已经初始化。
    /// </summary>
    private bool inited = false;

    /// <summary>
    /// 点击回调函数。
    /// </summary>
    private System.Action<uint, Vector3> clickAction = null;

    /// <summary>
    /// 初始化所有成员赋值。
    /// </summary>
    private void Init()
    {
        // This guard keeps a reused entry from adding a second click listener each time Show is
        // called.
        if (inited)
            return;
        inited = true;

        ShowButton = transform.GetComponent<Button>();
        var popDummy = transform.FindChildRecursive("PopDummy");
        // The listener reads the numberId and clickAction fields when the click happens, so it
        // always uses the values from the latest Show call.
        ShowButton.onClick.AddListener(() => {
            Tips.Instance.LookedNumber(numberId);
            newImage.enabled = false;
            clickAction(numberId, popDummy.position);
        });

        AttrText = transform.FindChildRecursive("AttrText").GetComponent<Text>();
        NumberIcon = transform.FindChildRecursive("NumberIcon").GetComponent<Image>();
        RarityIcon = transform.FindChildRecursive("NumberRarityImage").GetComponent<Image>();
        CountText = transform.FindChildRecursive("NumberCountText").GetComponent<Text>();
        newImage = transform.FindChildRecursive("NewImage").GetComponent<Image>();
    }

    /// <summary>
    /// 显示ID为numberId的Number角色。
    /// </summary>
    /// <param name="numberId">该预制体所属号码对象的ID。</param>
    /// <param name="clickAction">点击回调函数。</param>
    public void Show(uint numberId, System.Action<uint, Vector3> clickAction)
    {
        Init();
        this.clickAction = clickAction;
        this.numberId = numberId;

        //号码数量为0则隐藏本预制体
        var record = EquipManager.Instance.GetJerseyNumberRecord(numberId);
        // A zero count returns before any data is loaded, so the hidden entry keeps its previous
        // sprites and texts.
        if (record.Count == 0)
        {
            gameObject.SetActive(false);
            return;
        }

        gameObject.SetActive(true);
        var data = EquipManager.Instance.GetNumberBaseData(numberId);

        newImage.enabled = Tips.Instance.NumberHasNew(numberId);

        //设置稀有度
        RarityIcon.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetRarityImagePath(data.Rank));
        //设置球衣下方icon
        NumberIcon.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetIconPath(data));
        //设置数量
        CountText.text = record.Count.ToString();
        //计算战力加成
        AttrText.text = NumberHelper.GetNumberAttr(data);
    }

    public void Refresh()
    {
        // If Show has never run, this passes ID 0 and a null callback.
        Show(this.numberId, clickAction);
    }
}
