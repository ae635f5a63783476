/*
 * Draws a horizontal bar by setting the fill image's width to the background width times the ratio
 * clamped to 0..1; with a background 200 wide, 0.4 gives 80 and 1.5 gives 200. Sprites change only
 * when a path is passed, and SetParams also activates the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ESlider : MonoBehaviour
{
    [SerializeField]
    private Image sliderBg;
    [SerializeField]
    private Image slider;
    [SerializeField]
    private Text numberText;
    [SerializeField]
    private Color textColor;

    /// <summary> 设定滑动条参数 </summary>
    public void SetParams(float ratio, string text, string bgPath = null, string sliderPath = null)
    {
        gameObject.SetActive(true);

        numberText.text = text;

        float width = sliderBg.rectTransform.sizeDelta.x;
        ratio = Mathf.Clamp01(ratio);
        slider.rectTransform.sizeDelta = new Vector2(width * ratio, slider.rectTransform.sizeDelta.y);
        if (bgPath != null)
        {
            sliderBg.sprite = ResourceManager.Instance.Load<Sprite>(bgPath);
        }

        if (sliderPath != null)
        {
            slider.sprite = ResourceManager.Instance.Load<Sprite>(sliderPath);
        }
    }

    /// <summary> 设定文本颜色 </summary>
    public void SetTextColor(Color color)
    {
        numberText.color = color;
    }
}
