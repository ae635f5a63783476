/*
 * Press-and-hold skill tooltip. Awake caches the icon, the level text and a detail panel one layer
 * down, records the panel and description sizes, and starts with the panel hidden. A pointer press
 * shows the panel, and a release or disabling the object hides it again. The two text helpers
 * format localized strings from TextManager.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Pk2Proto;

public class SkillShow : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private Image skillIcon;
    private Text skillLvText;
    private RectTransform skillShowPanelRectTF;

    private Text titleText;
    private Text passionCosText;
    private Text descText;
    private Text upgradeInfoText;

    private Button showSkillPanelButton;

    private RectTransform descTextRectTF;
    private Vector2 descSize;

    private Vector2 skillPanelSize;

    /// <summary>
    /// Fills TXT_00103 with the equipment level as argument 0 and the skill level as argument 1.
    /// </summary>
    public string getUpgradeInfo(int equiplv, int skilllv)
    {
        return string.Format((string)Singleton<TextManager>.Instance["TXT_00103"], equiplv, skilllv);
    }

    public string maxLvStr
    {
        get
        {
            return (string)Singleton<TextManager>.Instance["TXT_00101"];
        }
    }
    void Awake()
    {
        showSkillPanelButton = transform.GetComponent<Button>();
        skillIcon = transform.FindNextLayerChild("SkillIcon").GetComponent<Image>();
        skillLvText = transform.FindNextLayerChild("SkillLv").GetComponent<Text>();
        skillShowPanelRectTF = transform.FindNextLayerChild("SkillShowPanel") as RectTransform;
        // Layout sizes taken from the panel and description as authored, before anything changes
        // them.
        skillPanelSize = skillShowPanelRectTF.sizeDelta;


        titleText = skillShowPanelRectTF.FindNextLayerChild("Title").GetComponent<Text>();
        descTextRectTF = skillShowPanelRectTF.FindNextLayerChild("Description") as RectTransform;
        descText = descTextRectTF.GetComponent<Text>();
        descSize = descTextRectTF.sizeDelta;
        upgradeInfoText = skillShowPanelRectTF.FindNextLayerChild("UpgradeInfo").GetComponent<Text>();
        passionCosText = skillShowPanelRectTF.FindNextLayerChild("PassionCostText").GetComponent<Text>();


        skillShowPanelRectTF.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the panel when disabled, because a pointer release that arrives while the object is
    /// inactive would not reach OnPointerUp.
    /// </summary>
    void OnDisable()
    {
        skillShowPanelRectTF.gameObject.SetActive(false);
    }
    public void ShowSkillInfo(int skill_id, uint equip_id)
    {

    }
    public void OnPointerDown(PointerEventData eventData)
    {
        skillShowPanelRectTF.gameObject.SetActive(true);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        skillShowPanelRectTF.gameObject.SetActive(false);
    }
}
