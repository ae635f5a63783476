/*
 * Shows a base appearance's icon by id: loads its sprite, sets the image to native size, then
 * scales it 1.7 times.
 */
using UnityEngine;
using Pk2Proto;
using UnityEngine.UI;

public class ChestBaseAppearanceShow : MonoBehaviour
{
    public Image Icon;
    public CanvasGroup CanvasGroup;

    public void Show(uint id)
    {
        Icon.sprite = ResourceManager.Instance.Load<Sprite>(BaseAppearanceHelper.GetIconPath(EquipManager.Instance.GetBaseAppearance(id)));
        Icon.SetNativeSize();
        Icon.rectTransform.localScale = Vector3.one*1.7f;
    }
}
