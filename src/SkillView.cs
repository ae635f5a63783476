/*
 * Shows the player's shooting or keeping skills in a scrolling list and, below it, one slot view
 * per groove from the skill manager, with two tab buttons to switch between the two panels. Init
 * finds and wires the UI parts once, and Intial runs on every open: it sets texts and tip badges,
 * forces the shooting panel to rebuild, then may start the select-skill guide. After that,
 * ReciveMessage updates single grooves or list items in place, or rebuilds the current panel
 * through SwitchShooting or SwitchKeep with force set. The static guiding flag carries the guide's
 * progress across Intial, SwitchKeep, HandleChangeGrooveMsg and OnLeave. List cells and groove
 * slot views come from the shared object pool and go back to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Google.Protobuf;
using Pk2Proto;
using PK2;

/// <summary>
/// Skill list view built on ViewComponetBase; which of the two panels is shown is kept in the type
/// field.
/// </summary>
public class SkillView : ViewComponetBase
{
    /// <summary>
    /// The panel currently shown. The type field starts as SHOOTING because it is the first member,
    /// so the first SwitchShooting call must pass force or it returns without building anything.
    /// </summary>
    private enum PenalType
    {
        SHOOTING,
        Keep
    }

    /// <summary>
    /// Static, so every instance shares it. It is set true once the guide prompt for the first
    /// skill is shown and cleared by ToNextGuide or when SwitchKeep cannot find the guide's keep
    /// skill.
    /// </summary>
    public static bool guiding = false;

    /// <summary>
    /// Tab colours as 0–1 channel values (each byte divided by 255). Orange fills the shooting tab
    /// while it is selected and blue fills the keep tab while it is selected; the other tab takes
    /// white with its own colour on its icon and text.
    /// </summary>
    Color blueColor = new Color(18.0f / 255, 89.0f / 255, 157.0f / 255);
    Color whiteColor = Color.white;
    Color orangeColor = new Color(212.0f / 255, 91.0f / 255, 64.0f / 255);
    private RawImage skillBlurBgImage;
    private Text equipedText;
    private Button backButton;
    private Button shootingButton;
    private Image shootingBGImage;
    private Image shootImage;
    private Text shootText;
    private Button keepButton;
    private Image keepBGImage;
    private Image keepImage;
    private Text keepText;
    private RectTransform contentRT;
    private ScrollRect scollRect;
    /// <summary>
    /// Reused list cells. The list only grows, to the longest skill list shown so far; cells past
    /// the current skill count are deactivated, not removed.
    /// </summary>
    private List<VC_SkillItem> items = new List<VC_SkillItem>();
    private Transform groovesRoot;
    /// <summary>
    /// Anchor transforms for the groove slots, filled in Init from children named GroovePos1 to
    /// GroovePosN. Slot views are parented here by groove index.
    /// </summary>
    private Transform[] grooves = new Transform[SkillManager.GrooveCount];
    
    private CanvasGroup errorTipGroup;
    private Text errorTipText;
    /// <summary>
    /// Guards Init so the lookups and listeners are set up only once, even though Intial calls Init
    /// on every open.
    /// </summary>
    private bool inited;
    /// <summary>
    /// Groove array taken from the skill manager on the last shooting rebuild. Intial's guide check
    /// reads it right after SwitchShooting(true) has set it.
    /// </summary>
    private SkillGroove[] shootGrooves;
    private SkillGroove[] keepGrooves;
    private Image shootTipImage;
    private Image keepTipImage;
    /// <summary>
    /// Seconds the error tip stays fully visible before it starts to fade.
    /// </summary>
    [SerializeField]
    private float tipHideTime = 3.0f;
    /// <summary>
    /// Seconds the error tip's fade to zero alpha lasts.
    /// </summary>
    [SerializeField]
    private float tipFadeTime = 0.5f;
    /// <summary>
    /// The last fade started by ErrorTip, kept so a new tip can end it first.
    /// </summary>
    private Tweener errTipTweener;
    private PenalType type;
    private GameObject adsItem;
    private CoinAndDiamondPanel coinAndDiamondPanel;
    /// <summary>
    /// Callback handed to the skill popup window so it can report whether adding a skill worked. It
    /// is built in Init.
    /// </summary>
    public Action<Pk2Proto.Skill, SkillOperate> PopAction { get; private set; }
    /// <summary>
    /// Runs its body once per instance. Later calls return at once, so listeners are never added
    /// twice.
    /// </summary>
    private void Init()
    {
        if (inited)
        {
            return;
        }
        inited = true;
        // The ads cell is loaded and parked, inactive, under the view root until ShowAdsItem
        // decides whether it belongs in the list.
        adsItem =
            Instantiate(
                ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/Ads/SkillAdsItem"));
        adsItem.gameObject.SetActive(false);
        adsItem.transform.SetParent(transform, false);
        coinAndDiamondPanel = GetComponentInChildren<CoinAndDiamondPanel>();
        skillBlurBgImage = GetComponent<RawImage>();
        // The background shows a blurred texture of what the back 3D camera sees.
        RenderTexture renderTexture =Tool.GetACameraViewBlurTexture(CameraManager.Instance.GetCamera(CameraManager.CameraType.Back3DCamera));
        skillBlurBgImage.texture = renderTexture;
        equipedText = transform.FindChildRecursive("EquipedText").GetComponent<Text>();
        backButton = transform.FindNextLayerChild("BackButton").GetComponent<Button>();
        backButton.onClick.AddListener(delegate
        {
           ViewManager.Instance.SwitchView("Main/MainView");
        }); 
        scollRect = transform.FindChildRecursive("Scroll View").GetComponent<ScrollRect>();
        shootingButton = transform.FindChildRecursive("ShootingButton").GetComponent<Button>();
        shootingButton.onClick.AddListener(delegate
        {
            SwitchShooting();
        });
        shootTipImage = shootingButton.transform.FindChildRecursive("TipImage").GetComponent<Image>();
        shootingBGImage = shootingButton.transform.FindChildRecursive("BGImage").GetComponent<Image>();
        shootImage = shootingButton.transform.FindChildRecursive("ShootImage").GetComponent<Image>();
        shootText = shootingButton.transform.FindChildRecursive("ShootText").GetComponent<Text>();
        keepButton = transform.FindChildRecursive("KeepButton").GetComponent<Button>();
        keepButton.onClick.AddListener(delegate
        {
            SwitchKeep();
        });
        keepTipImage = keepButton.transform.FindChildRecursive("TipImage").GetComponent<Image>();
        keepBGImage = keepButton.transform.FindChildRecursive("BGImage").GetComponent<Image>();
        keepImage = keepButton.transform.FindChildRecursive("KeepImage").GetComponent<Image>();
        keepText = keepButton.transform.FindChildRecursive("KeepText").GetComponent<Text>();
        contentRT = transform.FindChildRecursive("Content").GetComponent<RectTransform>();
        // On success, shakes the first active list cell whose skill id matches. On failure, shows
        // the tip text and shakes every groove anchor that holds a filled slot view. Any other
        // SkillOperate value throws.
        PopAction = (o, t) =>
        {
            switch (t)
            {
                case SkillOperate.AddSkillSuccessed:
                    for (int i = 0; i < items.Count; i++)
                    {
                        if (items[i].gameObject.activeSelf && items[i].GetSkillId() == o.SkillId)
                        {
                            items[i].PlayShakeAnim();
                            break;
                        }
                    }
                    break;

                case SkillOperate.AddSkillFailed:
                    MtfText mtfText = Singleton<TextManager>.Instance["TXT_00496"];
                    ErrorTip(mtfText);
                    // Anchors with no VC_SkillGroove child (empty or locked slots) are skipped, so
                    // only filled slots shake.
                    for (int i = 0; i < grooves.Length; i++)
                    {
                        VC_SkillGroove skillGroove = grooves[i].GetComponentInChildren<VC_SkillGroove>();
                        if (skillGroove == null)
                        {
                            continue;
                        }
                        skillGroove.PlayShakeAnim();
                    }
                    break;

                default:
                    throw new ArgumentOutOfRangeException("t", t, null);
            }
        };
        // The tip starts hidden with full alpha, so ErrorTip only has to activate it.
        errorTipGroup = transform.FindNextLayerChild("ErrorTipImage").GetComponent<CanvasGroup>();
        errorTipText = errorTipGroup.transform.FindChildRecursive("ErrorTipText").GetComponent<Text>();
        errorTipGroup.gameObject.SetActive(false);
        errorTipGroup.alpha = 1;
        groovesRoot = transform.FindNextLayerChild("SkillGrooveBG");
        // Anchor names count from 1: index 0 finds "GroovePos1", index 1 finds "GroovePos2", and
        // so on.
        for (int i = 0; i < SkillManager.GrooveCount; i++)
        {
            grooves[i] = groovesRoot.FindChildRecursive("GroovePos" + (i + 1));
        }
    }

    /// <summary>
    /// Shows a message, then hides it with a fade. The previous fade is killed with completion
    /// first, so its onComplete runs and deactivates the tip before this call reactivates it; doing
    /// these steps in the other order would leave the new tip hidden. With the defaults, the text
    /// stays for 3 s and then fades over 0.5 s.
    /// </summary>
    public void ErrorTip(string desc)
    {
        if (errTipTweener != null)
        {
            errTipTweener.Kill(true);
        }

        errorTipText.text = desc;
        errorTipGroup.gameObject.SetActive(true);
        errorTipGroup.alpha = 1;
        Timer.Register(tipHideTime, () =>
        {
            errTipTweener = errorTipGroup.DOFade(0, tipFadeTime);
            errTipTweener.onComplete = delegate
            {
                errorTipGroup.gameObject.SetActive(false);
            };
        });
    }

    /// <summary>
    /// Init must run first because every later step uses the fields it fills. SwitchShooting is
    /// forced because type may already hold SHOOTING, either from its default or from an earlier
    /// visit.
    /// </summary>
    public override void Intial(params object[] paras)
    {
        Init();
        equipedText.text = Singleton<TextManager>.Instance["TXT_00631"];
        errorTipText.text = Singleton<TextManager>.Instance["TXT_00496"];
        shootText.text = Singleton<TextManager>.Instance["TXT_00640"];
        keepText.text = Singleton<TextManager>.Instance["TXT_00641"];
        SkillTip();
        SwitchShooting(true);
        // The guide only runs when no groove has a skill in either slot, both configured guide
        // skills exist with an owned count above zero, and the shooting skill has a list cell. Any
        // failed check moves the guide straight on through ToNextGuide.
        if (Archive.GetGuidLevel() == GuidLevel.SelectSkill)
		{
            bool grooveUsed = false;
            // shootGrooves was just refilled by SwitchShooting(true) above, so this check sees
            // current groove data.
            for (int i = 0; i < shootGrooves.Length; i++)
            {
                if (shootGrooves[i].ShootSkillId != 0 ||
                    shootGrooves[i].KeepSkillId != 0)
                {
                    grooveUsed = true;
                    break;
                }
            }

            if (grooveUsed)
            {
                ToNextGuide();
            }
            else
            {
                uint skillShootId = GameConfigurations.Instance.GetMyConfig<uint>("SelectSkillGuildShootId");
                uint skillKeepId = GameConfigurations.Instance.GetMyConfig<uint>("SelectSkillGuildKeepId");
                SkillInfo skillInfo = Singleton<SkillManager>.Instance.GetSkillInfo(skillShootId);
                if (skillInfo == null || skillInfo.OwnedCount == 0)
                {
                    ToNextGuide();
                }
                else
                {
                    skillInfo = Singleton<SkillManager>.Instance.GetSkillInfo(skillKeepId);
                    if (skillInfo == null || skillInfo.OwnedCount == 0)
                    {
                        ToNextGuide();
                    }
                    else
                    {
                        var skillItem = items.Find(o => o.skill.SkillId == skillShootId);
                        if (skillItem != null)
                        {
                            guiding = true;
                            // After the prompt closes, the finger points at the guide's shooting
                            // skill cell; the next guide step is driven by HandleChangeGrooveMsg.
                            PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00623"], delegate
                            {
                                FingerGuid.Show(skillItem.rectTransform, null, FingerGuid.MyDirection.up);
                            });
                        }
                        else
                        {
                            ToNextGuide();
                        }
                    }
                }
            }
        }
        // A second guide level, handled by a coroutine so the lookup runs one frame later.
        if (Archive.GetGuidLevel() == GuidLevel.TaskGet)
        {
            StartCoroutine(TomatoGuid());
        }
    }

    /// <summary>
    /// Waits one frame before looking up the cell. Single throws if no cell, or more than one, has
    /// the given id.
    /// </summary>
    private System.Collections.IEnumerator TomatoGuid()
    {
        yield return null;
        VC_SkillItem skillItem = items.Single(s=>s.GetSkillId() == 4);
        FingerGuid.Show(skillItem.GetComponent<RectTransform>());
    }
    
    /// <summary>
    /// Coming back to this view forces a rebuild of whichever panel was shown, so data changed
    /// elsewhere is picked up.
    /// </summary>
    public override void OnBack(params object[] paras)
    {
        if (type == PenalType.SHOOTING)
        {
            SwitchShooting(true);
        }
        else
        {
            SwitchKeep(true);
        }
    }

    /// <summary>
    /// Both badges are hidden first. A badge is then shown if any opened groove has that kind of
    /// slot empty. The Tips value can only add badges, never clear them: 1 lights shooting, 2
    /// lights keep, 3 lights both, 0 stops. Example: one opened groove with ShootSkillId 5 and
    /// KeepSkillId 0 lights only the keep badge, and a tipType of 1 then also lights the shooting
    /// badge.
    /// </summary>
    public void SkillTip()
    {
        keepTipImage.gameObject.SetActive(false);
        shootTipImage.gameObject.SetActive(false);
        SkillGroove[] grooves = Singleton<SkillManager>.Instance.GetGrooves();
        for (int i = 0; i < grooves.Length; i++)
        {
            if (grooves[i].GrooveState == GrooveState.Opened)
            {
                if (grooves[i].KeepSkillId == 0)
                {
                    keepTipImage.gameObject.SetActive(true);
                }
                if (grooves[i].ShootSkillId == 0)
                {
                    shootTipImage.gameObject.SetActive(true);
                }
            }
        }
        int tipType = Tips.Instance.HaveNewSkillT();
        if (tipType == 0)
        {
            return;
        }
        if (tipType == 3)
        {
            keepTipImage.gameObject.SetActive(true);
            shootTipImage.gameObject.SetActive(true);
        }
        else if(tipType ==1)
        {
            shootTipImage.gameObject.SetActive(true);
        }
        if(tipType == 2)
        {
            keepTipImage.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Opens the skill popup with the tapped skill, the groove type that matches the current panel,
    /// and PopAction for the result.
    /// </summary>
    private void OnSkillItemPoint(Pk2Proto.Skill skill)
    {
        ViewManager.Instance.OpenWindow("Skill/PopUpMenu", false, skill, type == PenalType.SHOOTING? GrooveType.ShootGroove : GrooveType.KeepGroove, PopAction);
    }

    /// <summary>
    /// Rebuilds the shooting panel: tab colours, the list cells, then every groove slot. Without
    /// force it does nothing when this panel is already shown.
    /// </summary>
    private void SwitchShooting(bool force = false)
    {
        if (type == PenalType.SHOOTING && !force)
        {
            return;
        }

        type = PenalType.SHOOTING;

        shootingBGImage.color = orangeColor;
        shootImage.color = whiteColor;
        shootText.color = whiteColor;
        keepBGImage.color = whiteColor;
        keepImage.color = blueColor;
        keepText.color = blueColor;
        List<Pk2Proto.Skill> skills = Singleton<SkillManager>.Instance.GetShootSkills();
        // Cells are reused by index. Example: with 5 cells and 3 skills, cells 0–2 get new data
        // and cells 3–4 are hidden; with 7 skills, cells 0–4 are reused and two new ones come from
        // the pool.
        for (int i = 0; i < skills.Count; i++)
        {
            if (items.Count > i)
            {
                VC_SkillItem cell = items[i];
                cell.SetParams(skills[i], OnSkillItemPoint, GrooveType.ShootGroove);
            }
            else
            {
                GameObject go = Singleton<PK2.ObjectPool>.Instance.Get(PoolType.SkillItem);
               
                go.transform.SetParent(contentRT, false);
                go.transform.localScale = Vector3.one;
                // Keeps the pooled object's x and y but sets z to 0, so it lies flat in the
                // content plane.
                go.transform.localPosition = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y,0);
                go.SetActive(true);
                VC_SkillItem cell =go.GetComponent<VC_SkillItem>();
                if (cell == null)
                {
                    cell = go.AddComponent<VC_SkillItem>();
                }
                
                cell.SetParams(skills[i], OnSkillItemPoint, GrooveType.ShootGroove);
                items.Add(cell);
            }
        }
        for (int i = skills.Count; i < items.Count; i++)
        {
            items[i].gameObject.SetActive(false);
        }

        // Every slot view under the anchors, inactive ones included, goes back to the pool before
        // rebuilding, so an anchor never ends up holding two slot views.
        VC_NoSkillGroove[] noSlotSkillGroove = groovesRoot.GetComponentsInChildren<VC_NoSkillGroove>(true);
        if (noSlotSkillGroove != null)
        {
           for (int i=0; noSlotSkillGroove.Length> i; i++) {
               Singleton<PK2.ObjectPool>.Instance.Release(PoolType.NoSkillGroove, noSlotSkillGroove[i].gameObject);
           }
        }
        VC_NotUnlockGroove[] notUnlockGrooves = groovesRoot.GetComponentsInChildren<VC_NotUnlockGroove>(true);
        if (notUnlockGrooves != null)
        {
            for (int i = 0; notUnlockGrooves.Length > i; i++)
            {
                Singleton<PK2.ObjectPool>.Instance.Release(PoolType.NotUnlockGroove, notUnlockGrooves[i].gameObject);
            }
        }
        VC_SkillGroove[] slotSkillGroove = groovesRoot.GetComponentsInChildren<VC_SkillGroove>(true);
        if (slotSkillGroove != null)
        {
            for (int i = 0; slotSkillGroove.Length > i; i++)
            {
                Singleton<PK2.ObjectPool>.Instance.Release(PoolType.SkillGroove, slotSkillGroove[i].gameObject);
            }
        }
        // Each groove becomes one of three views: Locked gives a not-unlocked slot, a non-zero
        // ShootSkillId gives a filled slot, anything else gives an empty slot. Index i is used for
        // both the groove array and the grooves anchors, so GetGrooves must not return more than
        // GrooveCount entries.
        shootGrooves = Singleton<SkillManager>.Instance.GetGrooves();  
        for (uint i = 0; i < shootGrooves.Length; i++)
        {
            if (shootGrooves[i].GrooveState == GrooveState.Locked)
            {
                VC_NotUnlockGroove notUnlockGroove = null;
                GameObject notUnlockGO = Singleton<PK2.ObjectPool>.Instance.Get(PoolType.NotUnlockGroove);
                notUnlockGroove = notUnlockGO.GetComponent<VC_NotUnlockGroove>();
                if (notUnlockGroove == null)
                {
                    notUnlockGroove = notUnlockGO.AddComponent<VC_NotUnlockGroove>();
                }

                notUnlockGroove.gameObject.SetActive(true);
                notUnlockGroove.transform.SetParent(grooves[i], false);
                notUnlockGroove.transform.localScale = Vector3.one;
                notUnlockGroove.transform.localPosition = Vector3.zero;
                notUnlockGroove.SetParams(i, GrooveType.ShootGroove, this);
            }
            else if (shootGrooves[i].ShootSkillId != 0)
            {
                VC_SkillGroove skillGroove = null;
                GameObject go = Singleton<PK2.ObjectPool>.Instance.Get(PoolType.SkillGroove);
                skillGroove = go.GetComponent<VC_SkillGroove>();

                if (skillGroove == null)
                {
                    skillGroove = go.AddComponent<VC_SkillGroove>();
                }

                skillGroove.gameObject.SetActive(true);
                skillGroove.transform.SetParent(grooves[i], false);
                skillGroove.transform.localScale = Vector3.one;
                skillGroove.transform.localPosition = Vector3.zero;
                skillGroove.SetParams(shootGrooves[i].ShootSkillId, i, GrooveType.ShootGroove);
            }
            else
            {
                VC_NoSkillGroove noSkillGroove = null;
                GameObject go = Singleton<PK2.ObjectPool>.Instance.Get(PoolType.NoSkillGroove);
                noSkillGroove = go.GetComponent<VC_NoSkillGroove>();

                if (noSkillGroove == null)
                {
                    noSkillGroove = go.AddComponent<VC_NoSkillGroove>();
                }
                noSkillGroove.gameObject.SetActive(true);
                noSkillGroove.transform.SetParent(grooves[i], false);
                noSkillGroove.transform.localScale = Vector3.one;
                noSkillGroove.transform.localPosition = Vector3.zero;
                noSkillGroove.SetParam(i, this);
            }
        }
        // The ads cell may be moved into the list first. The viewport is then stretched to fill
        // its parent, and the list scrolls back to its start.
        ShowAdsItem();
        scollRect.viewport.anchorMax = new Vector2(1, 1);
        scollRect.viewport.anchorMin = new Vector2(0, 0);
        scollRect.viewport.offsetMax = Vector2.zero;
        scollRect.viewport.offsetMin = Vector2.zero;
        scollRect.horizontalNormalizedPosition = 0;
    }

    /// <summary>
    /// Tapping an empty slot shows a hint and shakes every visible skill cell the player owns at
    /// least one of. Cells without skill info are skipped.
    /// </summary>
    public void OnClickNoSkillGroove(uint groovePos)
    {
        MtfText mtfText = Singleton<TextManager>.Instance["TXT_00529"];
        ErrorTip(mtfText);

        for (int i = 0; i < items.Count; i++)
        {
            if (!items[i].gameObject.activeSelf)
            {
                continue;
            }
            if (items[i].skillInfo == null)
            {
                continue;
            }
            if (items[i].skillInfo.OwnedCount > 0)
            {
                items[i].PlayShakeAnim();
            }
        }
    }

    /// <summary>
    /// Same steps as SwitchShooting, but with keep skills, the keep colours and KeepSkillId
    /// deciding which slots are filled.
    /// </summary>
    private void SwitchKeep(bool force = false)
	{
		if (type == PenalType.Keep && !force)
		{
			return;
		}
        type = PenalType.Keep;

        shootingBGImage.color = whiteColor;
        shootImage.color = orangeColor;
        shootText.color = orangeColor;
        keepBGImage.color = blueColor;
        keepImage.color = whiteColor;
        keepText.color = whiteColor;
        List<Pk2Proto.Skill> skills = Singleton<SkillManager>.Instance.GetKeepSkills();
        for (int i = 0; i < skills.Count; i++)
        {
            if (items.Count > i)
            {
                VC_SkillItem cell = items[i];
                cell.SetParams(skills[i], OnSkillItemPoint, GrooveType.KeepGroove);
            }
            else
            {
                GameObject go = Singleton<PK2.ObjectPool>.Instance.Get(PoolType.SkillItem);

                go.transform.SetParent(contentRT, false);
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y, 0);
                go.SetActive(true);
                VC_SkillItem cell = go.GetComponent<VC_SkillItem>();
                if (cell == null)
                {
                    cell = go.AddComponent<VC_SkillItem>();
                }
                cell.SetParams(skills[i], OnSkillItemPoint, GrooveType.KeepGroove);
                items.Add(cell);
            }
        }
        for (int i = skills.Count; i < items.Count; i++)
        {
            items[i].gameObject.SetActive(false);
        }
        // Taken before the old slot views are released; the release loops do not depend on it.
        keepGrooves = Singleton<SkillManager>.Instance.GetGrooves();
        VC_NoSkillGroove[] noSlotSkillGroove = groovesRoot.GetComponentsInChildren<VC_NoSkillGroove>(true);
        if (noSlotSkillGroove != null)
        {
            for (int i = 0; noSlotSkillGroove.Length > i; i++)
            {
                Singleton<PK2.ObjectPool>.Instance.Release(PoolType.NoSkillGroove, noSlotSkillGroove[i].gameObject);
            }
        }
        VC_NotUnlockGroove[] notUnlockGrooves = groovesRoot.GetComponentsInChildren<VC_NotUnlockGroove>(true);
        if (notUnlockGrooves != null)
        {
            for (int i = 0; notUnlockGrooves.Length > i; i++)
            {
                Singleton<PK2.ObjectPool>.Instance.Release(PoolType.NotUnlockGroove, notUnlockGrooves[i].gameObject);
            }
        }
        VC_SkillGroove[] slotSkillGroove = groovesRoot.GetComponentsInChildren<VC_SkillGroove>(true);
        if (slotSkillGroove != null)
        {
            for (int i = 0; slotSkillGroove.Length > i; i++)
            {
                Singleton<PK2.ObjectPool>.Instance.Release(PoolType.SkillGroove, slotSkillGroove[i].gameObject);
            }
        }
        for (uint i = 0; i < keepGrooves.Length; i++)
        {
            if (keepGrooves[i].GrooveState == GrooveState.Locked)
            {
                VC_NotUnlockGroove notUnlockGroove = null;
                GameObject go = Singleton<PK2.ObjectPool>.Instance.Get(PoolType.NotUnlockGroove);
                notUnlockGroove = go.GetComponent<VC_NotUnlockGroove>();

                if (notUnlockGroove == null)
                {
                    notUnlockGroove = go.AddComponent<VC_NotUnlockGroove>();
                }
                notUnlockGroove.gameObject.SetActive(true);
                notUnlockGroove.transform.SetParent(grooves[i], false);
                notUnlockGroove.transform.localScale = Vector3.one;
                notUnlockGroove.transform.localPosition = Vector3.zero;
                notUnlockGroove.SetParams(i, GrooveType.KeepGroove, this);
            }
            else if (keepGrooves[i].KeepSkillId != 0)
            {
                VC_SkillGroove skillGroove = null;
                GameObject go = Singleton<PK2.ObjectPool>.Instance.Get(PoolType.SkillGroove);
                skillGroove = go.GetComponent<VC_SkillGroove>();

                if (skillGroove == null)
                {
                    skillGroove = go.AddComponent<VC_SkillGroove>();
                }

                skillGroove.gameObject.SetActive(true);
                skillGroove.transform.SetParent(grooves[i], false);
                skillGroove.transform.localScale = Vector3.one;
                skillGroove.transform.localPosition = Vector3.zero;
                skillGroove.SetParams(keepGrooves[i].KeepSkillId, i, GrooveType.KeepGroove);
            }
            else
            {
                VC_NoSkillGroove noSkillGroove = null;
                GameObject go = Singleton<PK2.ObjectPool>.Instance.Get(PoolType.NoSkillGroove);
                noSkillGroove = go.GetComponent<VC_NoSkillGroove>();

                if (noSkillGroove == null)
                {
                    noSkillGroove = go.AddComponent<VC_NoSkillGroove>();
                }
                noSkillGroove.gameObject.SetActive(true);
                noSkillGroove.transform.SetParent(grooves[i], false);
                noSkillGroove.transform.localScale = Vector3.one;
                noSkillGroove.transform.localPosition = Vector3.zero;
                noSkillGroove.SetParam(i, this);
            }
        }
        ShowAdsItem();
        scollRect.viewport.anchorMax = new Vector2(1, 1);
        scollRect.viewport.anchorMin = new Vector2(0, 0);
        scollRect.viewport.offsetMax = Vector2.zero;
        scollRect.viewport.offsetMin = Vector2.zero;
        scollRect.horizontalNormalizedPosition = 0;
        // Second guide step: once on the keep panel, point at the configured keep skill. If that
        // skill has no cell, the flag is cleared and an exception ends the guide.
        if (guiding)
        {
            uint skillId = GameConfigurations.Instance.GetMyConfig<uint>("SelectSkillGuildKeepId");
            var skillItem = items.Find(o => o.skill.SkillId == skillId);
            if (skillItem != null)
            {
                FingerGuid.Show(skillItem.rectTransform, null, FingerGuid.MyDirection.up);
            }
            else
            {
                guiding = false;
                throw new Exception("SkillGuide not find skill, SelectSkillGuildShootId: " + skillId);
            }
        }
    }

    /// <summary>
    /// When ads remain, the ads cell joins the list content as its first child, so it shows ahead
    /// of the skills. Otherwise it is hidden and moved back under the view root.
    /// </summary>
    private void ShowAdsItem()
    {
        if (Singleton<AdsManager>.Instance.GetAdsRemainCount(AdsManager.SkillAdsId) > 0) {
            adsItem.SetActive(true);
            adsItem.transform.SetParent(contentRT, false);
            adsItem.transform.SetAsFirstSibling();
        }
        else
        {
            adsItem.SetActive(false);
            adsItem.transform.SetParent(transform, false);
        }
    }
	/// <summary>
	/// Leaving while the select-skill guide is still running counts the guide as done.
	/// </summary>
	public override void OnLeave()
	{
		base.OnLeave();
		if (guiding && Archive.GetGuidLevel() == GuidLevel.SelectSkill)
		{
			ToNextGuide();
		}
	}

	/// <summary>
	/// Moves the guide to the UseSkill level, marks the skill guide as finished, and clears the
	/// shared flag.
	/// </summary>
	private void ToNextGuide()
	{
		Archive.SetGuidLevel(GuidLevel.UseSkill);
		Archive.SetSkillGuideOver();
		guiding = false;
	}

    /// <summary>
    /// Shakes and refreshes the first visible cell whose id matches skillId, even when msg is null.
    /// For a non-zero AddSkill it swaps the slot's empty view for a filled one; for RemoveSkill it
    /// does the reverse. Any other change type only touches the cell.
    /// </summary>
    private void HandleChangeGrooveMsg(ChangeSkillGrooveMsg msg, uint skillId)
    {
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].gameObject.activeSelf && items[i].GetSkillId() == skillId)
            {
                items[i].PlayShakeAnim();
                items[i].Refresh();
                break;
            }
        }
        if (msg == null)
        {
            return;
        }

        if (msg.ChangeType == ChangeGrooveType.AddSkill && msg.SkillId != 0)
        {
            // During the guide, a skill added on the shooting panel leads to the keep tab, and one
            // added on the keep panel leads to the back button.
            if (guiding)
            {
                if (type == PenalType.SHOOTING)
                {
                    FingerGuid.CloseBlock();
                    PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00624"], delegate
                    {
                        FingerGuid.Show(keepText.rectTransform, null, FingerGuid.MyDirection.down);
                    });
                }
                else
                {
                    FingerGuid.CloseBlock();
                    PromptBox.Show(string.Empty, Singleton<TextManager>.Instance["TXT_00625"], delegate
                    {
                        FingerGuid.Show(backButton.transform as RectTransform, null, FingerGuid.MyDirection.up);
                    });
                    
                }
            }

            // GroovePos indexes the anchors directly, so it must be less than GrooveCount.
            VC_NoSkillGroove noSkillItem = grooves[msg.GroovePos].GetComponentInChildren<VC_NoSkillGroove>();
            if (noSkillItem != null)
            {
                Singleton<PK2.ObjectPool>.Instance.Release(PoolType.NoSkillGroove, noSkillItem.gameObject);
            }

            VC_SkillGroove skillGroove;
            GameObject skillGO = Singleton<PK2.ObjectPool>.Instance.Get(PoolType.SkillGroove);
            skillGroove = skillGO.GetComponent<VC_SkillGroove>();

            if (skillGroove == null)
            {
                skillGroove = skillGO.AddComponent<VC_SkillGroove>();
            }
            skillGroove.transform.SetParent(grooves[msg.GroovePos], false);
            skillGroove.transform.localScale = Vector3.one;
            skillGroove.transform.localPosition = Vector3.zero;
            skillGroove.gameObject.SetActive(true);
            // The slot is filled with the groove type sent in the message, not the one for the
            // current panel.
            skillGroove.SetParams(msg.SkillId, msg.GroovePos, msg.GrooveType);
        }
        else if (msg.ChangeType == ChangeGrooveType.RemoveSkill)
        {
            VC_SkillGroove skillGroove = grooves[msg.GroovePos].GetComponentInChildren<VC_SkillGroove>();
            if (skillGroove != null)
            {
                Singleton<PK2.ObjectPool>.Instance.Release(PoolType.SkillGroove, skillGroove.gameObject);
            }
            // The empty view is taken from the pool and set up the same way the rebuild loops set
            // it up.
            GameObject go = Singleton<PK2.ObjectPool>.Instance.Get(PoolType.NoSkillGroove);
            go.transform.SetParent(grooves[msg.GroovePos], false);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            go.SetActive(true);
            VC_NoSkillGroove noSkillGroove = go.GetComponent<VC_NoSkillGroove>();
            if (noSkillGroove == null)
            {
                noSkillGroove = go.AddComponent<VC_NoSkillGroove>();
            }
            noSkillGroove.SetParam(msg.GroovePos, this);
        }
    }

    /// <summary>
    /// An unlocked groove swaps its lock view for an empty slot view at the same anchor.
    /// </summary>
    private void HandleUnlockGrooveMsg(UnlockGrooveMsg msg)
    {
        VC_NotUnlockGroove notUnlockGroove = grooves[msg.GroovePos].GetComponentInChildren<VC_NotUnlockGroove>();
        if (notUnlockGroove != null)
        {
            Singleton<PK2.ObjectPool>.Instance.Release(PoolType.NotUnlockGroove, notUnlockGroove.gameObject);
        }

        VC_NoSkillGroove noSlotSkillGroove;
        GameObject go = Singleton<PK2.ObjectPool>.Instance.Get(PoolType.NoSkillGroove);
        noSlotSkillGroove = go.GetComponent<VC_NoSkillGroove>();
        if (noSlotSkillGroove == null)
        {
            noSlotSkillGroove = go.AddComponent<VC_NoSkillGroove>();
        }
        noSlotSkillGroove.transform.SetParent(grooves[msg.GroovePos], false);
        noSlotSkillGroove.transform.localScale = Vector3.one;
        noSlotSkillGroove.transform.localPosition = Vector3.zero;
        noSlotSkillGroove.gameObject.SetActive(true);
        noSlotSkillGroove.SetParam(msg.GroovePos, this);
    }

    /// <summary>
    /// Only the first visible cell with the upgraded skill's id is refreshed.
    /// </summary>
    private void HandleUpgradeSkillMsg(UpgradeSkillMsg msg)
    {
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i].gameObject.activeSelf && items[i].GetSkillId() == msg.SkillId)
            {
                items[i].Refresh();
                break;
            }
        }
    }
    /// <summary>
    /// Groove, unlock and upgrade opcodes carry their data in a ClientInnerMsg under "params".
    /// Opcodes not listed here are ignored.
    /// </summary>
    public override void ReciveMessage(IMessage message)
    {
        switch (message.OpCode())
        {
            case OPCODE_GAME.MsgChangeSkillGroove:
                ChangeSkillGrooveMsg csg = (message as ClientInnerMsg).Get<ChangeSkillGrooveMsg>("params");
                HandleChangeGrooveMsg(csg, (message as ClientInnerMsg).Get<uint>("skillId"));
                // Filling or emptying a slot can change which badges apply, so they are recomputed
                // after the groove update.
                SkillTip();
                break;

            case OPCODE_GAME.MsgUnlockGroove:
                UnlockGrooveMsg ug = (message as ClientInnerMsg).Get<UnlockGrooveMsg>("params");
                HandleUnlockGrooveMsg(ug);
                break;

            case OPCODE_GAME.MsgUpgradeSkill:
                UpgradeSkillMsg usk = (message as ClientInnerMsg).Get<UpgradeSkillMsg>("params");
                HandleUpgradeSkillMsg(usk);
                break;

            // A revised skill list forces a full rebuild of the current panel.
            case OPCODE_GAME.MsgReviseSkillInfo:
                if (type == PenalType.SHOOTING)
                {
                    SwitchShooting(true);
                }
                else
                {
                    SwitchKeep(true);
                }
                break;
            case OPCODE_GAME.MsgSkillTipChanged:
                SkillTip();
                break;
            // Currency changes are passed on to the coin and diamond panel.
            case OPCODE_GAME.OpDiamondChanged:
                coinAndDiamondPanel.ReciveMessage(message);
                break;
            case OPCODE_GAME.MsgMyPlayerDateChanged:
                coinAndDiamondPanel.ReciveMessage(message);
                break;
            // The ads count is refreshed first. Rewards are then paired by index,
            // RewardGlobalId[i] with RewardCount[i]; the loop runs over the id count, so
            // RewardCount needs at least as many entries. The panel is rebuilt before the gift
            // window opens.
            case OPCODE_GAME.OpAdsReward:
                ShowAdsItem();
                Pk2Proto.AdsReward adsReward = (message as Pk2Proto.AdsReward);
                List<VC_GiftItem> giftItems = new List<VC_GiftItem>();
                for (int i = 0; i < adsReward.RewardGlobalId.Count; i++) {
                    VC_GiftItem vcGiftItem = new VC_GiftItem();
                    vcGiftItem.id = (int)adsReward.RewardGlobalId[i];
                    vcGiftItem.number = adsReward.RewardCount[i];
                    giftItems.Add(vcGiftItem);
                }
                if (type == PenalType.Keep)
                {
                    SwitchKeep(true);
                }
                else {
                    SwitchShooting(true);
                }
                CartasGift.openCartasInfo = false;
                ViewManager.Instance.OpenWindow("Cartas/Win_RecieveGifts", true, giftItems, null);
                break;
        }
    }
}
