/*
 * Holds the three chest info views, free, league and position, found by name beside this object,
 * and closes them together with the cast overlay when its button is clicked.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class ChestsInfoShow : MonoBehaviour
{
    GameObject cast;
    Button button;

    BaseChestInfoShow[] chestInfos = new BaseChestInfoShow[3];
    int currentShow = -1;

    public void Close()
    {
        gameObject.SetActive(false);
        chestInfos[0].Close();
        chestInfos[1].Close();
        chestInfos[2].Close();

        cast.SetActive(false);
    }

    /// <summary>
    /// Sets itself as each view's owner, then closes everything and re-activates only the cast and
    /// this object, leaving all three views hidden.
    /// </summary>
    void Awake()
    {
        cast = transform.parent.FindChildRecursive("Cast").gameObject;
        chestInfos[0] = transform.parent.FindChildRecursive("FreeChestInfoShow").GetComponent<FreeChestInfoShow>();
        chestInfos[1] = transform.parent.FindChildRecursive("LeagueChestInfoShow").GetComponent<LeagueChestInfoShow>();
        chestInfos[2] = transform.parent.FindChildRecursive("ChestPosInfoShow").GetComponent<ChestPosInfoShow>();
        for (int i = 0; i < 3; i++)
        {
            chestInfos[i].chestInfoShow = this;
        }
        button = GetComponent<Button>();
        button.onClick.AddListener(Close);

        Close();
        cast.SetActive(true);
        gameObject.SetActive(true);
    }
}
