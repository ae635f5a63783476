/*
 * Shows one equipment entry in a panel. Init caches child widgets found by name, and SetParams
 * stores the id and the equipment (fetching it from EquipManager when none is passed), then calls
 * SetInfo. SetInfo picks one of three display states: NotUnlock when the equipment's stadium level
 * is above DataCenter's MaxStaNum, AlreadyHave when rank is at least 1, and NotFound otherwise.
 * Each state sets its own widgets active or inactive. The upgrade button sends the stored equipId
 * to EquipManager.UpgradeEquip.
 */
using UnityEngine;
using Pk2Proto;
using UnityEngine.UI;

public class VC_EquipPanelIcon : MonoBehaviour
{
    uint equipId;
    RectTransform canUpImageRectTF;
    Transform isEquipingTf;
    Image isEquipingImage;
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
    RectTransform appendBottomTextRectTF;
    Text appendBottomText;
    RectTransform canUpRectTF;
    Text coinCostText;
    Text upgradeText;
    Button upButton;
    float fragImageWidth;
    Equipment equip;
    PlayerShowView playerShowView;
    Transform lockMaskTF;
    Transform _lockTF;
    Image lockMaskImage;
    bool isNew;
    bool canUp;
    Text partText;
    Color maskImageColor;
    Color maskImageColor2;
    /// <summary>
    /// Redraws from a fresh EquipManager lookup, because no Equipment is passed to SetParams; it
    /// does not itself upgrade anything.
    /// </summary>
    public void Upgrade(uint id)
    {
        SetParams(id);
    }
    public uint id
    {
        get { return equip.id; }
    }
    /// <summary>
    /// Init is guarded by playerShowView being null, and in this class it is only called from here,
    /// so SetParams relies on Awake having already filled the cached fields.
    /// </summary>
    void Awake()
    {
        if (playerShowView == null)
        {
            Init();
        }
    }
    /// <summary>
    /// Stops the equip_up effect whenever this icon is disabled, so it does not keep playing after
    /// the icon is hidden.
    /// </summary>
    void OnDisable()
    {
        Effects.Instance.Stop(EffectID.equip_up);
    }
    private void Init()
    {
        playerShowView = FindObjectOfType<PlayerShowView>();
        canUpImageRectTF = transform.FindChildRecursive("CanUpgrageImage") as RectTransform;
        isEquipingTf = transform.FindChildRecursive("IsEquipingImage");
        isEquipingImage = isEquipingTf.GetChild(0).GetComponent<Image>();
        fragCountImageRectTF = transform.FindChildRecursive("FragCountImage") as RectTransform;
        maxImageRectTF = transform.FindChildRecursive("MaxImage") as RectTransform;
        appendTextRectTF = transform.FindChildRecursive("AppendText") as RectTransform;
        appendBottomTextRectTF = transform.FindChildRecursive("AppendBottomText") as RectTransform;
        canUpRectTF = transform.FindChildRecursive("UpgradeButton") as RectTransform;
        rankRectTF = transform.FindChildRecursive("EquipRankText") as RectTransform;
        equipNameText = transform.FindChildRecursive("EquipNameText").GetComponent<Text>();
        partText = equipNameText.transform.FindChildRecursive("PartText").GetComponent<Text>();
        equipRankText = rankRectTF.GetComponent<Text>();
        equipIconImage = transform.FindChildRecursive("EquipIconImage").GetComponent<Image>();
        rarityImage = transform.FindChildRecursive("TitleImage").GetComponent<Image>();
        appendText = appendTextRectTF.GetComponent<Text>();
        appendBottomText = appendBottomTextRectTF.GetComponent<Text>();
        coinCostText = canUpRectTF.FindChildRecursive("CoinCostText").GetComponent<Text>();
        // CanUpgradeText is optional; when it is absent, upgradeText stays null.
        Transform tf = canUpRectTF.FindChildRecursive("CanUpgradeText");
        if (tf != null)
        {
            upgradeText = tf.GetComponent<Text>();
        }

        upButton = canUpRectTF.GetComponent<Button>();
        upButton.onClick.AddListener(() =>
        {
            EquipManager.Instance.UpgradeEquip(equipId);
        });
        // canUpRectTF and upButton sit on the same object, so this finds the same optional child
        // and sets its label to the localized TXT_00230 string.
        Transform tmp = upButton.transform.FindChildRecursive("CanUpgradeText");
        if (tmp != null)
        {
            tmp.GetComponent<Text>().text = (string)Singleton<TextManager>.Instance["TXT_00230"];
        }
        // GetComponentInParent returns the Text on FragCountText itself, or on its nearest
        // ancestor if it has none.
        equipFragCountText = transform.FindChildRecursive("FragCountText").GetComponentInParent<Text>();
        lockMaskTF = transform.FindChildRecursive("LockImage");
        lockMaskImage = lockMaskTF.GetComponent<Image>();
        maskImageColor = lockMaskImage.color;
        // Same colour as the lock mask at 60% alpha: NotUnlock uses the full colour and NotFound
        // uses this lighter one.
        maskImageColor2 = new Color(maskImageColor.r,maskImageColor.g,maskImageColor.b,maskImageColor.a * 0.6f);
        // The first child of the lock mask is the lock icon, which NotUnlock shows and NotFound
        // hides.
        _lockTF = lockMaskTF.GetChild(0);
    }

    /// <summary>
    /// The object is activated before the fields are filled. A caller that already holds the
    /// Equipment can pass it to skip the lookup.
    /// </summary>
    public void SetParams(uint id, Equipment equipment = null)
    {
        this.gameObject.SetActive(true);
        equipId = id;
        equip = equipment;
        if (equipment == null)
        {
            equip = EquipManager.Instance.GetEquipment(id);
        }
        SetInfo();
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
        // The stadium check comes first, so a locked stadium wins even for owned equipment; for
        // example, stadiumLv 5 with MaxStaNum 3 goes to NotUnlock whatever the rank is.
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

    /// <summary>
    /// Needs equip to be set by SetParams first. Passing true hides unowned equipment (rank 0 or
    /// below); passing false leaves the active state as it is.
    /// </summary>
    public void SetOnlyShowOwner(bool b)
    {
        if (b == true)
        {
            if (equip.rank <= 0)
            {
                this.gameObject.SetActive(false);
            }
        }        
    }

    private void NotUnlock()
    {
        lockMaskTF.gameObject.SetActive(true);
        _lockTF.gameObject.SetActive(true);
        lockMaskImage.color = maskImageColor;
        canUpRectTF.gameObject.SetActive(false);
        canUpImageRectTF.gameObject.SetActive(false);
        isEquipingTf.gameObject.SetActive(false);
        rankRectTF.gameObject.SetActive(false);
        appendTextRectTF.gameObject.SetActive(true);
        appendText.text = Equipment.StadiumUnlockText(equip.stadiumLv);
        equipRankText.enabled = true;
        // Locked entries show both a short unlock text and a detailed bottom text for the same
        // stadium level.
        appendBottomTextRectTF.gameObject.SetActive(true);
        appendBottomText.text = Equipment.StadiumUnlockDetailedText(equip.stadiumLv);
    }

    private void AlreadyHave()
    {
        lockMaskTF.gameObject.SetActive(false);
        _lockTF.gameObject.SetActive(true);
        appendTextRectTF.gameObject.SetActive(false);
        rankRectTF.gameObject.SetActive(true);
        appendTextRectTF.gameObject.SetActive(false);
        equipRankText.enabled = true;

        int coinCost = equip.GetUpCoinCost();
        int cardCost;
        cardCost = cardCost = equip.GetUpCardCost();
        float percent = 0f;
        equipRankText.text = equip.rank.ToString();
        // At max rank (when maxRank is above 1), the bar shows cardCost/cardCost and is full,
        // whatever fragments are held.
        if (equip.rank == equip.maxRank && equip.maxRank > 1)
        {            
            equipFragCountText.text = cardCost.ToString() + "/" + cardCost;
            percent = 1;
        }
        else
        {
            equipFragCountText.text = equip.fragmentCount.ToString() + "/" + cardCost;
            // For example, with 30 fragments and cardCost 50, the bar shows 30/50 and percent is
            // 0.6; with a MaxImage width of 200, the fill becomes 120 wide.
            percent = Mathf.Clamp((float)equip.fragmentCount / (float)cardCost, 0, 1);
        }
        float width = maxImageRectTF.sizeDelta.x * percent;
        fragCountImageRectTF.sizeDelta = new Vector2(width, 0);
        // Fragments alone decide this local canUp; rank and coins are checked later in the chain.
        bool canUp = equip.fragmentCount - cardCost >= 0;
        // Equipment that can never rank up hides the rank, the badge and the button, and shows an
        // empty append text.
        if (equip.maxRank <= 1)
        {
            canUpImageRectTF.gameObject.SetActive(false);
            appendTextRectTF.gameObject.SetActive(true);
            appendText.text = string.Empty;
            appendBottomTextRectTF.gameObject.SetActive(false);
            equipRankText.gameObject.SetActive(false);
            canUpRectTF.gameObject.SetActive(false);
        }
        else if (equip.maxRank == equip.rank)
        {            
            // At max rank there is no upgrade control; only the max-rank text is shown.
            appendBottomTextRectTF.gameObject.SetActive(true);
            appendBottomText.text = Equipment.maxRankText;
            canUpImageRectTF.gameObject.SetActive(false);
            canUpRectTF.gameObject.SetActive(false);
        }
        else if (canUp)
        {
            canUp = canUp && (equip.maxRank > equip.rank);
            uint myCoin = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CoinCount;
            if (canUp)
            {
                // The cost shows white only when the coin count is strictly greater than coinCost,
                // so an equal balance shows red. The button and badge are shown either way.
                if(myCoin > coinCost)
                {
                    // Sets the field, not the local canUp of the same name.
                    this.canUp = true;
                    coinCostText.color = Color.white;
                    coinCostText.text = coinCost.ToString();
                }
                else
                {
                    coinCostText.color = Color.red;
                    coinCostText.text = coinCost.ToString();
                }                
                canUpImageRectTF.gameObject.SetActive(true);
                canUpRectTF.gameObject.SetActive(true);
                appendTextRectTF.gameObject.SetActive(false);
                appendBottomTextRectTF.gameObject.SetActive(false);
            }
        }
        else
        {
            appendBottomTextRectTF.gameObject.SetActive(true);
            // Passes the missing fragment count, for example cardCost 50 minus 30 held gives 20.
            appendBottomText.text = Equipment.NotUpgradeText(cardCost - equip.fragmentCount);
            canUpImageRectTF.gameObject.SetActive(false);
            canUpRectTF.gameObject.SetActive(false);
        }
    }

    private void NotFound()
    {
        canUpRectTF.gameObject.SetActive(false);
        appendBottomTextRectTF.gameObject.SetActive(true);
        lockMaskTF.gameObject.SetActive(true);
        _lockTF.gameObject.SetActive(false);
        lockMaskImage.color = maskImageColor2;
        canUpImageRectTF.gameObject.SetActive(false);
        isEquipingTf.gameObject.SetActive(false);
        equipRankText.enabled = false;
        // Unowned equipment that already has fragments shows a progress bar instead of the plain
        // not-found text.
        if (equip.NotFoundAndHaveFrag())
        {
            rankRectTF.gameObject.SetActive(true);
            appendTextRectTF.gameObject.SetActive(false);

            int coinCost = equip.GetUpCoinCost();
            int cardCost = equip.GetUpCardCost();
            float percent = 0f;
            if (equip.rank == equip.maxRank && equip.maxRank > 1)
            {
                equipFragCountText.text = cardCost.ToString() + "/" + cardCost;
                percent = 1f;
                appendBottomText.gameObject.SetActive(false);
            }
            else
            {
                appendBottomText.gameObject.SetActive(true);
                equipFragCountText.text = equip.fragmentCount.ToString() + "/" + cardCost;
                // TXT_00561 is formatted with the number of fragments still missing.
                appendBottomText.text = string.Format((string)Singleton<TextManager>.Instance["TXT_00561"], cardCost - equip.fragmentCount);
                percent = Mathf.Clamp((float)equip.fragmentCount / (float)cardCost, 0, 1);
            }
            float width = maxImageRectTF.sizeDelta.x * percent;
            fragCountImageRectTF.sizeDelta = new Vector2(width, 0);
        }
        else
        {
            // With no fragments, only the not-found text shows and the bottom text is hidden.
            rankRectTF.gameObject.SetActive(false);
            appendTextRectTF.gameObject.SetActive(true);
            appendText.text = Equipment.notFoundText;
            appendBottomText.gameObject.SetActive(false);
        }
    }



    /// <summary>
    /// Toggles only the inner image; the IsEquipingImage container is always made active.
    /// </summary>
    public void EnableIsEquipingImage(bool enabled)
    {
        isEquipingImage.gameObject.SetActive(enabled);
        isEquipingTf.gameObject.SetActive(true);
    }
    /// <summary>
    /// Hides the upgrade button and badge. A later SetParams or SetInfo call can show them again.
    /// </summary>
    public void StoreInit()
    {
        canUpRectTF.gameObject.SetActive(false);
        canUpImageRectTF.gameObject.SetActive(false);
    }
}
