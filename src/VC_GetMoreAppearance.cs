/*
 * Makes the attached Button open the store view on its chest section, passing true and 31101, when
 * clicked.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class VC_GetMoreAppearance : MonoBehaviour
{
    static UnityAction awt;
    void Awake()
    {
        Button button = GetComponent<Button>();
        button.onClick.AddListener(delegate () {
            Singleton<ViewManager>.Instance.OpenView("Store/NewStoreView", StorePart.ChestStore, true, 31101);
        });
    }
}
