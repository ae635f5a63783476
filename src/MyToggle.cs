/*
 * A Toggle that shows its graphic's GameObject when switched on and hides it when switched off.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyToggle : Toggle
{
    private void Awake()
    {
        onValueChanged.AddListener(OnValueChanged);
    }

    void OnValueChanged(bool arg0)
    {
        graphic.gameObject.SetActive(arg0);
    }
}
