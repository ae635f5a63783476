/*
 * A store tab button. SetParams finds the button's highlight and label. On click, the button
 * reports its part through the given action and tells every button in the shared list which part
 * was picked, so each button stays highlighted only if its part matches.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class ShoppingItemButton : MonoBehaviour
{
    // Use this for initialization
    GameObject select;
    Text equipType;
    Button button;
    public StorePart part;


    List<ShoppingItemButton> ButtonList;
    private void Init()
    {
        select = transform.FindChildRecursive("Select").gameObject;
        select.SetActive(false);
        equipType = transform.FindChildRecursive("Text").GetComponent<Text>();
    }
    public void SetParams(List<ShoppingItemButton> list, StorePart part, Action<StorePart> action)
    {
        Init();
        this.part = part;
        ButtonList = list;
        button = GetComponentInChildren<Button>();
        button.onClick.AddListener(() =>
        {
            action(part);
            select.SetActive(true);
            // If the list includes this button, its own OtherClicked call keeps it highlighted.
            for (int i = 0; i < ButtonList.Count; i++)
            {
                ButtonList[i].OtherClicked(part);
            }
        });
    }

    public void OtherClicked(StorePart part)
    {
        select.SetActive(true);
        if (this.part.Equals(part))
        {
            select.SetActive(true);
        }
        else
        {
            select.SetActive(false);
        }
    }
}
