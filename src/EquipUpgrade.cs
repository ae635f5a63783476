/*
 * Window that animates an equipment rank-up after OnOpen receives the equipment id as its first
 * parameter. SetOldInfo shows the icon, rarity background, name, part and previous rank, then
 * starts a timed chain. The fragment bar shrinks over rankTime, ShowRankUp shows the new rank, the
 * rank text shrinks from double size and grows back, the equipment slides to its end position, and
 * the ShowAttr coroutine reveals each nonzero attribute, one every attrTime. Only after a final
 * 0.3 s delay does playEnd become true, which gates both the close button and EscKeyBack. While
 * the window is enabled, the current scene cameras are switched off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class EquipUpgrade : UIWindowBase
{
    private const string ATTR_PREFAB_PATH = "UIPrefab/ViewComponet/VC_AttributeSingle";
    private uint equipId;

    private RectTransform fragCountImageRectTF;
    private RectTransform maxImageRectTF;
    private RectTransform rankRectTF;

    private Image equipIconImage;
    private Image rarityImage;
    private Text equipNameText;
    private Text equipRankText;

    private int rankTextStartSize;
    private int rankTextEndSize;
    private float allRankAnimTime;
    /// <summary>
    /// One rankTime covers the bar shrink and the slide; half covers the rank-text shrink and the
    /// other half covers the regrow.
    /// </summary>
    private float rankTime = 1f;

    private Text equipFragCountText;
    private float fragImageWidth;

    private Equipment equip;
    private Text partText;

    private List<VC_Attribute> attrShow = new List<VC_Attribute>();

    private Transform equipTF;
    private Text titleText;
    private Transform equipStartPos;
    private Transform equipEndPos;
    private Transform attrParent;
    private GameObject attrPrefab;
    /// <summary>
    /// Sets both the length of each attribute row's animation and the wait before the next row
    /// appears.
    /// </summary>
    private float attrTime = 1f;
    private Button closeButton;

    /// <summary>
    /// False from SetParams until the whole animation chain finishes; it blocks closing in the
    /// meantime.
    /// </summary>
    private bool playEnd;
    private Text tipText;
    private Color tipTextColor;
    private Tweener tipTweener;

    private UIFlowLight flowLight;
    private Vector3 color_bar_pos;
    /// <summary>
    /// Holds exactly the cameras that OnEnable disabled, so OnDisable re-enables only those.
    /// </summary>
    List<Camera> cameras = new List<Camera>(4);

    void Init()
    {
        // Init runs once, guarded by cbl, so repeated opens reuse the cached references and the
        // single close listener.
        if (cbl)
            return;

        cbl = true;

        titleText = transform.FindChildRecursive("TitleText").GetComponent<Text>();
        tipText = transform.FindChildRecursive("TipText").GetComponent<Text>();
        tipTextColor = tipText.color;
        equipStartPos = transform.FindChildRecursive("EquipStartPos");
        equipEndPos = transform.FindChildRecursive("EquipEndPos");
        attrParent = transform.FindChildRecursive("AttributesParent");
        attrPrefab = ResourceManager.Instance.Load<GameObject>(ATTR_PREFAB_PATH);
        var colorBarTF = transform.FindNextLayerChild("color_bar_pos");
        // The color-bar effect plays at this marker, offset 0.2 units along negative z.
        color_bar_pos = new Vector3(colorBarTF.position.x, colorBarTF.position.y, colorBarTF.position.z - 0.2f);
        closeButton = transform.GetComponent<Button>();

        // The close button sits on the window root, so a click anywhere is ignored until playEnd
        // is true.
        closeButton.onClick.AddListener(() =>
        {
            if (playEnd)
            {
                CloseWindow();
            }
        });

        equipTF = transform.FindChildRecursive("Equip");
        fragCountImageRectTF = equipTF.FindChildRecursive("FragCountImage") as RectTransform;
        maxImageRectTF = equipTF.FindChildRecursive("MaxImage") as RectTransform;
        rankRectTF = equipTF.FindChildRecursive("EquipRankText") as RectTransform;
        equipNameText = equipTF.FindChildRecursive("EquipNameText").GetComponent<Text>();
        partText = equipNameText.transform.FindChildRecursive("PartText").GetComponent<Text>();
        equipRankText = rankRectTF.GetComponent<Text>();
        rankTextStartSize = equipRankText.fontSize;
        // The rank text grows to twice its authored size; for example, 30 becomes 60.
        rankTextEndSize = equipRankText.fontSize * 2;
        equipIconImage = equipTF.FindChildRecursive("EquipIconImage").GetComponent<Image>();
        flowLight = equipIconImage.GetComponent<UIFlowLight>();
        flowLight.Disable();
        rarityImage = equipTF.FindChildRecursive("TitleImage").GetComponent<Image>();
        equipFragCountText = equipTF.FindChildRecursive("FragCountText").GetComponentInChildren<Text>();
        equipFragCountText.gameObject.SetActive(false);
    }

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        Init();
        // paras[0] must be a boxed uint; a boxed int would throw InvalidCastException when
        // unboxed.
        SetParams((uint)paras[0]);
    }

    void SetParams(uint id, Equipment equipment = null)
    {
        playEnd = false;

        Init();
        titleText.text = (string)TextManager.Instance["TXT_00230"];
        tipText.text = (string)TextManager.Instance["TXT_00276"];
        tipText.gameObject.SetActive(false);
        equipId = id;
        equip = equipment;
        // An equipment passed in is used as it is; otherwise it is fetched by id. OnOpen never
        // passes one.
        if (equipment == null)
        {
            equip = EquipManager.Instance.GetEquipment(equipId);
        }
        // Resets the timer-driven accumulator so that the first ShrinkRankText pass starts its
        // lerp at 0.
        allRankAnimTime = 0;
        SetOldInfo();
    }

    void SetOldInfo()
    {
        var path = equip.iconPath();
        equipIconImage.sprite = ResourceManager.Instance.Load<Sprite>(path);

        // Rows left over from an earlier open are hidden here and reused by ShowAttr.
        for (int i = 0; i < attrShow.Count; i++)
        {
            attrShow[i].gameObject.SetActive(false);
        }

        rarityImage.sprite = ResourceManager.Instance.Load<Sprite>(EquipRarityHelper.GetBGImagePath(equip.rarity));
        // The rarity background is hidden when no sprite loads for this rarity.
        if (rarityImage.sprite == null)
        {
            rarityImage.enabled = false;
        }
        else
        {
            rarityImage.enabled = true;
        }
        equipNameText.text = equip.name;
        partText.text = EquipPartHelper.GetString(equip.part);
        rankRectTF.gameObject.SetActive(true);
        // The equipment already holds its new rank, so the old value is rank - 1; for example, a
        // rank-4 item shows 3 first and 4 after ShowRankUp.
        equipRankText.text = (equip.rank - 1).ToString();

        // The bar starts as wide as MaxImage and tweens to zero width over rankTime. The flow
        // light turns on only when that tween completes.
        fragCountImageRectTF.sizeDelta = new Vector2(maxImageRectTF.sizeDelta.x, 0);
        equipTF.position = equipStartPos.position;

        fragCountImageRectTF.DOSizeDelta(Vector2.zero, rankTime).onComplete = () =>
        {
            flowLight.Enable();

        };

        // ShowRankUp fires after the same rankTime, so it coincides with the end of the bar tween.
        Timer.Register(rankTime, ShowRankUp);
    }

    IEnumerator ShowAttr()
    {
        Effects.Instance.Play(EffectID.equip_up_color_bar,
            color_bar_pos, 1);

        // The attributes at the current rank and at rank - 1 are fetched so that each row can show
        // the gain.
        EquipUpAttr attr = EquipManager.Instance.GetEquipAttribute(equip.id);
        EquipUpAttr oldAttr = EquipManager.Instance.GetEquipAttribute(equip.id, equip.rank - 1);

        int attrCount = 0;
        // Scans the first five AttrName values. Attributes whose current value is zero are
        // skipped, so the shown rows are packed with no gaps, and attrCount is the next row slot.
        for (int i = 0; i < 5; i++)
        {
            if(attr.currentAttr((EquipUpAttr.AttrName)i)==0)
            {
                continue;
            }

            // Rows are instantiated lazily under attrParent and kept in attrShow for later opens.
            if(attrShow.Count <= attrCount)
            {
                attrShow.Add(Instantiate(attrPrefab, attrParent).GetComponent<VC_Attribute>());
            }

            attrShow[attrCount].gameObject.SetActive(true);
            (attrShow[attrCount].transform as RectTransform).localScale = Vector3.one * 1.5f;

            // The gain is formatted with "+#.#;-#.#;0": 2.5 gives "+2.5", 3 gives "+3", 0.5 gives
            // "+.5" and 0 gives "0".
            attrShow[attrCount].SetValueFromStart(
                attr.currentAttr((EquipUpAttr.AttrName)i),
                (attr.currentAttr((EquipUpAttr.AttrName)i) - oldAttr.currentAttr((EquipUpAttr.AttrName)i))
            .ToString("+#.#;-#.#;0"),
               0,
               attr.currentRatio((EquipUpAttr.AttrName)i),
               attrTime,
               EquipUpAttr.GetString((EquipUpAttr.AttrName)i)
               );
            attrCount++;
            // Each row starts only after the previous one has had attrTime to animate.
            yield return new WaitForSeconds(attrTime);
        }

        tipText.gameObject.SetActive(true);

        // playEnd turns true 0.3 s after the tip is activated. The tip then fades in from clear to
        // its original color over 0.6 s.
        Timer.Register(.3f, () =>
        {
            playEnd = true;
            tipText.color = Color.clear;
            tipTweener = tipText.DOColor(tipTextColor, .6f);

        });
    }

    private void OnDisable()
    {
        // Stops the color bar and the tip fade so they do not carry over to a later open.
        Effects.Instance.Stop(EffectID.equip_up_color_bar);

        if (tipTweener != null)
        {
            tipTweener.Kill();
        }

        for (int i = 0; i < cameras.Count; i++)
        {
            cameras[i].enabled = true;
        }

        cameras.Clear();
    }

    private void OnEnable()
    {
        // Snapshots the scene's current cameras so OnDisable can restore the same set.
        cameras.AddRange(CameraManager.Instance.CurSceneCameras);
        for (int i = 0; i < cameras.Count; i++)
        {
            cameras[i].enabled = false;
        }
    }
    void EnableFlowLight() {
        flowLight.Enable();
    }

    void ShowRankUp() {
        equipRankText.text = equip.rank.ToString();
        equipRankText.fontSize = rankTextEndSize;

        // Starts a half-rankTime timer whose per-frame callback is ShrinkRankText and whose
        // completion runs StartRankGrow, so the text shrinks from double size to normal and then
        // grows again.
        Timer.Register(rankTime / 2, StartRankGrow, null, ShrinkRankText);
    }

    void StartRankGrow() {
        // Clears the accumulator that ShrinkRankText left at about half of rankTime, so the grow
        // lerp starts at 0.
        allRankAnimTime = 0;

        Timer.Register(rankTime / 2, () =>
        {
            equipRankText.fontSize = rankTextStartSize;

            // Once the grow finishes, the text snaps back to normal size, and the attribute reveal
            // starts only after the slide completes.
            equipTF.DOMove(equipEndPos.position, rankTime).onComplete = () =>
            {
                StartCoroutine(ShowAttr());
            };
        }, null, (delta) =>
        {
            allRankAnimTime += delta;
            // t is elapsed time divided by half of rankTime. With rankTime 1 and sizes 30 to 60,
            // after 0.25 s t is 0.5 and the size is 45. Mathf.Lerp clamps t, and the int cast
            // truncates.
            equipRankText.fontSize = (int)Mathf.Lerp(
                    rankTextStartSize,
                    rankTextEndSize
                    , allRankAnimTime / (rankTime / 2));
        });
    }

    void ShrinkRankText(float delta) {
        // Mirrors the grow lerp in reverse, from double size down to normal, using the accumulator
        // that SetParams reset.
        allRankAnimTime += delta;
        equipRankText.fontSize = (int)Mathf.Lerp(
                rankTextEndSize,
                rankTextStartSize
                , allRankAnimTime / (rankTime / 2));
    }

    public override bool EnabledBlock
    {
        get
        {
            return false;
        }
    }
    public override bool EscKeyBack
    {
        get
        {
            // Tied to playEnd, the same flag that gates the close button.
            return playEnd;
        }
    }
}
