/*
 * Builds a list of nation buttons. Each time the window opens, it loads the button prefab and
 * every prefab under UI/Common/Country, then adds one button per asset. Each button takes the flag
 * sprite that SpritePool returns for that asset's name. The Action<Button> passed as the first
 * open parameter receives the clicked button, and then the window closes. Init is guarded by
 * isInit, so the close listener is attached once per instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class Win_ChooseNationScrollView :  UIWindowBase
{
    private bool isInit = false;
    private ScrollRect chooseNationScrollView;
    private Transform chooseNationContent;
    private Button closeNationButton;

    private void Init()
    {
        if (isInit)
            return;

        isInit = true;

        chooseNationScrollView = transform.GetComponent<ScrollRect>();
        chooseNationContent = transform.FindChildRecursive("ChooseNationContent");
        closeNationButton = transform.FindChildRecursive("CloseNationButton").GetComponent<Button>();
        closeNationButton.onClick.AddListener(CloseWindow);
    }

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        Init();
        // The first parameter must be an Action<Button>, or this cast throws.
        LoadCountry((Action<Button>) paras[0]);
    }

    public void LoadCountry(Action<Button> clickAction)
    {
        string DIR = "UI/Common/Country";
        GameObject obj = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/NationButtonItemClub");
        GameObject[] spriteArray = ResourceManager.Instance.LoadAll<GameObject>(DIR);
        for (int i = 0; i < spriteArray.Length; i++)
        {
            Button btn = GameObject.Instantiate<GameObject>(obj).GetComponent<Button>();
            btn.transform.SetParent(chooseNationContent);
            btn.transform.localScale = Vector3.one;
            // X and y are copied from the world position, and local z is forced to 0.
            btn.transform.localPosition = new Vector3(btn.transform.position.x, btn.transform.position.y, 0);
            string imageName = spriteArray[i].name;
            btn.GetComponent<Image>().sprite = SpritePool.Instance.GetSprite("UI/Common/Country/" + imageName);
            // btn is declared inside the loop, so each lambda captures its own button.
            btn.onClick.AddListener(() =>
            {
                clickAction(btn);
                CloseWindow();                
            });
        }
    }
}
