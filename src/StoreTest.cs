/*
 * Wires one button, found by name among this object's children, to send a coin pack purchase
 * request through the game's external message channel. The other declared buttons are never
 * assigned.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class StoreTest : MonoBehaviour {
    Button ASButton, DSButton, ISButton, ChSButton, CoSButton, DiSButton;
    Button ASButtonShop, DSButtonShop, ISButtonShop, ChSButtonShop, CoSButtonShop, DiSButtonShop;

    // Use this for initialization
    void Start () {
        CoSButtonShop = transform.FindChildRecursive("CoSButtonShop").GetComponent<Button>();
        CoSButtonShop.onClick.AddListener( () => {
            CoSShopCoinPackMsg msg = new CoSShopCoinPackMsg();
            // Pack id 1 and count 1 are fixed, so every click asks for one unit of the same pack.
            msg.CoinPackId = 1;
            msg.Count = 1;
            Singleton<Game>.Instance.SendExternalMsg(msg);
        }); 
    }
	
	// Update is called once per frame
	void Update () {

    }
}
