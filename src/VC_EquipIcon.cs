using UnityEngine;
using Pk2Proto;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using Google.Protobuf;
using DG.Tweening;

public class VC_EquipIcon : MonoBehaviour, IScrollRectExCallBack1
{
    uint equipId;
    RectTransform canUpImageRectTF;
    Transform isEquipingTf;
    RectTransform fragCountImageRectTF;
    RectTransform maxImageRectTF;
    RectTransform rankRectTF;
    Image equipIconImage;
    Image rarityImage;
    Text equipNameText;
    Text equipRankText;
    Text equipFragCountText;
    RectTransform appendTextRectTF;
    Text appendText;
    float fragImageWidth;
    Equipment equip;
    Transform lockMaskTF;
    Transform _lockTF;
    Image lockMaskImage;
    Button showEquipInfoButton;
    Image newImage;
    Color maskImageColor;
    Color maskImageColor2;
    bool isNew;
    bool canUp;
    Text partText;
    Image adsImage;
    UIFlowLight2 _flowLight;
    bool adsShow;
    bool inited;

    UIFlowLight2 flowLight
    {
        get
        {
            if (_flowLight == null)
            {
                GameObject prefab = ResourceManager.Instance.Load<GameObject>("UIPrefab/FlowImage");
                _flowLight = Instantiate(prefab, transform, false).GetComponent<UIFlowLight2>();
                _flowLight.transform.SetAsLastSibling();
            }
            return _flowLight;
        }
    }
    public uint id
    {
        get { return equip.id; }
    }

    private void Init()
    {
        if (inited)
        {
            return;
        }
        inited = true;
        adsImage = transform.FindChildRecursive("AdsImage").GetComponent<Image>();
        showEquipInfoButton = transform.GetComponent<Button>();
        showEquipInfoButton.onClick.AddListener(() =>
        {
            if (isNew)
            {
                Tips.Instance.ClickedEquip(id);
                newImage.gameObject.SetActive(false);
            }
            Singleton<ViewManager>.Instance.OpenWindow("Equipment/EquipShowWindow", false, id);
        });
        canUpImageRectTF = transform.FindChildRecursive("CanUpgrageImage") as RectTransform;
        isEquipingTf = transform.FindChildRecursive("IsEquipingImage");
        fragCountImageRectTF = transform.FindChildRecursive("FragCountImage") as RectTransform;
        maxImageRectTF = transform.FindChildRecursive("MaxImage") as RectTransform;
        appendTextRectTF = transform.FindChildRecursive("AppendText") as RectTransform;
        rankRectTF = transform.FindChildRecursive("EquipRankText") as RectTransform;
        equipNameText = transform.FindChildRecursive("EquipNameText").GetComponent<Text>();
        partText = equipNameText.transform.FindChildRecursive("PartText").GetComponent<Text>();
        equipRankText = rankRectTF.GetComponent<Text>();
        equipIconImage = transform.FindChildRecursive("EquipIconImage").GetComponent<Image>();
        rarityImage = transform.FindChildRecursive("TitleImage").GetComponent<Image>();
        appendText = appendTextRectTF.GetComponent<Text>();
        equipFragCountText = transform.FindChildRecursive("FragCountText").GetComponentInParent<Text>();
        lockMaskTF = transform.FindChildRecursive("LockImage");
        lockMaskImage = lockMaskTF.GetComponent<Image>();
        maskImageColor = lockMaskImage.color;
        maskImageColor2 = new Color(maskImageColor.r, maskImageColor.g, maskImageColor.b, maskImageColor.a * 0.6f);
        _lockTF = lockMaskTF.GetChild(0);
        newImage = transform.FindChildRecursive("NewImage").GetComponent<Image>();
        newImage.gameObject.SetActive(false);
    }

    public void SetParams(uint id)
    {
        this.gameObject.SetActive(true);
        Init();
        equipId = id;
        equip = EquipManager.Instance.GetEquipment(id);
        isNew = Tips.Instance.HaveNewEquip(id);
        newImage.gameObject.SetActive(isNew);
        SetInfo();
        uint uid = GameConfigurations.Instance.GetMyConfig<uint>("WearEquipmentGuidId");
        if (Archive.GetGuidLevel() == GuidLevel.WearEquipment && uid == id)
        {
            StartCoroutine(WearEquipmentGuide());
        }

        adsShow = false;
        AdsRecord record = Singleton<AdsManager>.Instance.GetAdsRecord(AdsManager.EquipAdsId);
        if (record != null)
        {
            int index2 = Singleton<ECSIndexHelper>.Instance.GetSecondIndex(record.RewardGlobalId);
            if (record != null && record.RemainCount > 0 && index2 == equipId)
            {
                adsShow = true;
                AdsAnimation();
            }
        }
        adsImage.enabled = adsShow;
    }

    void AdsAnimation()
    {
        adsImage.DOFade(0f, 1f).onComplete = delegate ()
        {
            adsImage.DOFade(1f, 1f).onComplete = delegate ()
            {
                if (adsShow)
                {
                    AdsAnimation();
                }
            };
        };
    }

    private IEnumerator WearEquipmentGuide()
    {
        Singleton<ViewManager>.Instance.OpenWindow("EmptyBlockWindow");
        yield return new WaitForSeconds(0.75f);
        Singleton<ViewManager>.Instance.CloseWindow("EmptyBlockWindow");
        if (Archive.GetGuidLevel() == GuidLevel.WearEquipment)
        {
            FingerGuid.Show(showEquipInfoButton.transform as RectTransform, null, FingerGuid.MyDirection.up);
        }
        else
        {
            FingerGuid.CloseBlock();
        }
    }

    private void SetInfo()
    {
        string iconPath = equip.iconPath();
        equipIconImage.sprite = ResourceManager.Instance.Load<Sprite>(iconPath);
        rarityImage.sprite = ResourceManager.Instance.Load<Sprite>(EquipRarityHelper.GetBGImagePath(equip.rarity));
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
        //【次世代】装备如果解锁球场大于解锁球场，显示未解锁
        int maxStaNum = Singleton<DataCenter>.Instance.MaxStaNum;
        if (equip.stadiumLv > maxStaNum)
        {
            NotUnlock();
            return;
        }
        if (equip.rank >= 1)
        {
            AlreadyHave();
            return;
        }
        if (equip.rank < 1)
        {
            NotFound();
            return;
        }

    }

    private void NotUnlock()
    {
        equipRankText.enabled = true;
        lockMaskTF.gameObject.SetActive(true);
        _lockTF.gameObject.SetActive(true);
        lockMaskImage.color = maskImageColor;
        canUpImageRectTF.gameObject.SetActive(false);
        isEquipingTf.gameObject.SetActive(false);
        rankRectTF.gameObject.SetActive(false);
        appendTextRectTF.gameObject.SetActive(true);
        appendText.text = Equipment.StadiumUnlockText(equip.stadiumLv);
    }

    private void AlreadyHave()
    {
        lockMaskTF.gameObject.SetActive(false);
        appendTextRectTF.gameObject.SetActive(false);
        rankRectTF.gameObject.SetActive(true);
        appendTextRectTF.gameObject.SetActive(false);

        int coinCost = equip.GetUpCoinCost();
        int cardCost = equip.GetUpCardCost();
        float percent = 0f;
        if (equip.rank == equip.maxRank && equip.maxRank > 1)
        {
            equipRankText.gameObject.SetActive(false);
            appendText.gameObject.SetActive(true);
            appendText.text = (string)Singleton<TextManager>.Instance["TXT_00080"];
        }
        else
        {
            equipRankText.gameObject.SetActive(true);
            equipRankText.enabled = true;
            equipRankText.text = equip.rank.ToString();                        
            equipFragCountText.text = equip.fragmentCount.ToString() + "/" + cardCost;
            percent = Mathf.Clamp((float)equip.fragmentCount / (float)cardCost, 0, 1);
            float width = maxImageRectTF.sizeDelta.x * percent;
            fragCountImageRectTF.sizeDelta = new Vector2(width, 0);
        }
        bool canUp = equip.fragmentCount - cardCost >= 0;
        
        if (equip.maxRank <= 1)
        {
            canUpImageRectTF.gameObject.SetActive(false);
            appendTextRectTF.gameObject.SetActive(true);
            appendText.text = string.Empty;
            equipRankText.gameObject.SetActive(false);
        }
        else if (canUp)
        {
            canUp = canUp && (equip.maxRank > equip.rank);
            if (canUp)
            {
                canUpImageRectTF.gameObject.SetActive(true);
            }
            else
            {
                canUpImageRectTF.gameObject.SetActive(false);
            }
        }
        else
        {
            canUpImageRectTF.gameObject.SetActive(false);
        }
        isEquipingTf.gameObject.SetActive(equip.isEquiping);
    }

    private void NotFound()
    {
        lockMaskTF.gameObject.SetActive(true);
        _lockTF.gameObject.SetActive(false);
        lockMaskImage.color = maskImageColor2;
        canUpImageRectTF.gameObject.SetActive(false);
        isEquipingTf.gameObject.SetActive(false);
        equipRankText.enabled = false;
        if (equip.NotFoundAndHaveFrag())
        {
            rankRectTF.gameObject.SetActive(true);
            appendText.text = Equipment.notFoundText;
            appendTextRectTF.gameObject.SetActive(false);

            int coinCost = equip.GetUpCoinCost();
            int cardCost = equip.GetUpCardCost();
            float percent = 0f;
            if (equip.rank == equip.maxRank && equip.maxRank > 1)
            {
                equipFragCountText.text = cardCost.ToString() + "/" + cardCost;
                percent = 1f;
            }
            else
            {
                equipFragCountText.text = equip.fragmentCount.ToString() + "/" + cardCost;
                percent = Mathf.Clamp((float)equip.fragmentCount / (float)cardCost, 0, 1);
            }
            float width = maxImageRectTF.sizeDelta.x * percent;
            fragCountImageRectTF.sizeDelta = new Vector2(width, 0);
        }
        else
        {
            rankRectTF.gameObject.SetActive(false);
            appendTextRectTF.gameObject.SetActive(true);
            appendText.text = Equipment.notFoundText;
        }
    }

    #region IScrollRectExCallBack1
    public void ScrollCellIndex(int idx)
    {
        SetParams((uint)idx);
    }

    public int GetCellIndex()
    {
        return (int)equipId;
    }
    #endregion

    #region IPool
    public void OnPoolDispose()
    {
        
    }
    #endregion

    #region IController
    public GameObject prefab
    {
        get;
        set;
    }
    private void Replace(uint id)
    {
        equip = EquipManager.Instance.GetEquipment(id);
        isEquipingTf.gameObject.SetActive(equip.isEquiping);
        if (equip.isEquiping)
        {
            if (equip.part == Part.Gloves || equip.part == Part.Ball || equip.part == Part.Boots)
            {
                EntityGenerator.Instance.MyPlayerShowFlowLight(equip.part);
            }
            else if (equip.part == Part.Jersey || equip.part == Part.Shorts || equip.part == Part.JerseyNumber)
            {
                Player.GetMyPlayer().SetAnimationClip(AnimationId.ShopTurnAround, true);
                flowLight.Enable();
                Timer.Register(1f, () =>
                {
                    flowLight.Disable();
                });
            }
        }
    }

    public void ReceiveMsg(IMessage message)
    {
        #if UNITY_EDITOR
        if (Configuration.Instance.TerminateExecution(message, GetType())) return;
        #endif
        switch (message.OpCode())
        {
            case OPCODE_GAME.MsgEquipReplace:
                {
                    ClientInnerMsg clientMsg = message as ClientInnerMsg;
                    int id = clientMsg.Get<int>(EquipInnerMsg.SourceId.ToString());
                    Replace((uint)id);
                }
                break;
        }
    }
    #region IScrollRectExCallBack1
    Transform IScrollRectExCallBack1.transform
    {
        get { return this.transform; }
    }
    #endregion

    #endregion
}
