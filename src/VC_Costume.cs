/*
 * Shows one costume tile. Show looks up the costume, hides the tile when none is found, and
 * otherwise fills the name, icon and state markers from EquipManager and Tips. A fully combined
 * costume gets the flash and the 100% marker at full icon scale. Others show a collected
 * percentage, a 0.8 icon scale and a mask when no parts are owned. Init runs once and wires the
 * click to open the costume show window. Refresh and CostumeLooked re-read state for the stored
 * costumeId.
 */
using UnityEngine;
using UnityEngine.UI;

public class VC_Costume : MonoBehaviour {
    UnityEngine.UI.Image icon;
    bool inited;
    UnityEngine.UI.Image invalidImage;
    UnityEngine.UI.Image nameBgImage;
    UnityEngine.UI.Text costumeNameText;
    UnityEngine.UI.Text numberText;
    Transform selectedTf;
    GameObject MaskImage;
    GameObject newImageGo;
    GameObject percent100Go;

    public uint costumeId;
    Pk2Proto.Costume costume;
    Transform LightFlashImage;
    void Init(){
        if(inited){
            return;
        }
        this.inited = true;

        var playerShowView = GetComponentInParent<PlayerShowView>();

        this.icon = transform.FindChildRecursive("CostumeIcon").GetComponent<Image>();
        var button = GetComponent<Button>();
        // The listener reads the costumeId field at click time, so it always opens the costume
        // from the latest successful Show.
        button.onClick.AddListener(()=>{
            Singleton<ViewManager>.Instance.OpenWindow("Equipment/CostumeShowWindow", false, costumeId);
        });
        this.selectedTf  = transform.FindChildRecursive("SelectedImage");
        costumeNameText = transform.FindChildRecursive("CostumeName").GetComponent<Text>();
        nameBgImage = transform.FindChildRecursive("NameBGImage").GetComponent<Image>();
        numberText = transform.FindChildRecursive("NumberText").GetComponent<Text>();
        this.invalidImage = transform.FindChildRecursive("InvalidPartImage").GetComponent<Image>();
        newImageGo = transform.FindChildRecursive("NewImage").gameObject;
        percent100Go = transform.FindChildRecursive("Percent100Image").gameObject;
        MaskImage = transform.FindChildRecursive("MaskImage").gameObject;
        LightFlashImage = transform.FindChildRecursive("LightFlashImage");
    }

    public void Show(uint costumeId){
        Init();
        var costume = EquipManager.Instance.GetCostume(costumeId);
        // A missing costume leaves costumeId unchanged and deactivates the tile, so a later
        // Refresh does nothing until Show succeeds.
        if(costume == null){
            gameObject.SetActive(false);
            return;
        }

        this.costumeId = costumeId;

		gameObject.SetActive(true);
        costumeNameText.text = (string)Singleton<TextManager>.Instance[costume.CostumeName];
        icon.sprite = ResourceManager.Instance.Load<Sprite>(CostumeHelper.GetIcon(costume));
        icon.transform.localScale = Vector3.one * 0.8f;
        invalidImage.gameObject.SetActive(EquipManager.Instance.CostumeHaveInvalidPart(costumeId));
        // Default name background, replaced below when every part is combined.
        nameBgImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Suite/block_NameSuit");
        if(EquipManager.Instance.CostumeAllPartsCombined(costumeId)){
            LightFlashImage.gameObject.SetActive(true);
            numberText.gameObject.SetActive(false);
            nameBgImage.sprite = ResourceManager.Instance.Load<Sprite>("UI/Suite/Suit_block01_name01");
            percent100Go.SetActive(true);
            MaskImage.gameObject.SetActive(false);
            icon.transform.localScale = Vector3.one;
        }else{
            LightFlashImage.gameObject.SetActive(false);
            var collectedNum = 0;
            var totalNum = 0;
            numberText.gameObject.SetActive(true);
            EquipManager.Instance.CostumeCollectedNum(costumeId, ref collectedNum, ref totalNum);
            // Multiplying by 1f forces float division. For example, 3 of 8 parts gives 37.5, shown
            // as "38%" by the F0 format.
            numberText.text = (collectedNum * 1f / totalNum * 100).ToString("F0") + "%";
            icon.transform.localScale = Vector3.one * 0.8f;
            percent100Go.SetActive(false);
            // The mask appears only when the costume has no parts at all, not merely when it is
            // incomplete.
            MaskImage.gameObject.SetActive(EquipManager.Instance.CostumeNoPart(costumeId));
        }

        // The selected marker shows when any part of this costume is equipped.
        selectedTf.gameObject.SetActive(EquipManager.Instance.CostumeHaveEqupedPart(costumeId));

        newImageGo.SetActive(Tips.Instance.HaveNewCostume(costumeId));
    }
    public void Refresh()
    {
        // Only active tiles are redrawn, which also skips tiles hidden because their costume was
        // missing.
        if (gameObject.activeSelf)
        {
            this.Show(costumeId);
        }
    }
    public void CostumeLooked()
    {
        // Updates only the new marker, for after the costume has been viewed, without rebuilding
        // the rest of the tile.
        newImageGo.SetActive(Tips.Instance.HaveNewCostume(costumeId));
    }
}
