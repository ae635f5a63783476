/*
 * Declares UI fields for a chest detail panel, covering its icon, name, level, card and rarity
 * counts, league bonus, price and buy button; Start and Update have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChestAttributeShow : MonoBehaviour {

    private Button CloseButton;
    private Image ChestIcon;
    private Text ChestName;
    private Text ChestLv;

    private Text CardsCountText;
    private Text LeaguelBonusText;
    private Text tipText;

    private Text RareCount;
    private Text RareText;
    private Text EqicText;

    private Button BuyBtn;
    private Text  Price;
    private Text  BuyTip;
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
