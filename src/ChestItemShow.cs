/*
 * Shows a skill icon by id, cast to int for the lookup, at native size scaled 2.3 times.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class ChestItemShow : MonoBehaviour {
    public CanvasGroup CanvasGroup;
    public Image Icon;

    public void Show(uint id)
    {
        var skill = Singleton<SkillManager>.Instance.GetSkillById((int)id);
        Icon.sprite = ResourceManager.Instance.Load<Sprite>(skill.getIconPath());
        Icon.SetNativeSize();
        Icon.rectTransform.localScale = Vector3.one*2.3f;
    }
}
