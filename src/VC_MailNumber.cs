/*
 * Draws a jersey-number attachment. Show runs Init once to cache the two child images, looks up
 * the number data by id, loads its number and rarity sprites and greys the background when getted
 * is true.
 */
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class VC_MailNumber : MonoBehaviour
{
    private Image bgImage;
    private Image numberImage;
    private bool inited = false;
    private void Init()
    {
        if (inited)
        {
            return;
        }
        inited = true;
        bgImage = transform.FindChildRecursive("BgImage").GetComponent<Image>();
        numberImage = transform.FindChildRecursive("NumberImage").GetComponent<Image>();

    }
    public void Show(uint numberId, bool getted)
    {
        Init();
        JerseyNumberBaseData numberBase = EquipManager.Instance.GetNumberBaseData(numberId);

        numberImage.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetIconPath(numberBase));
        bgImage.sprite = ResourceManager.Instance.Load<Sprite>(NumberHelper.GetRarityImagePath(numberBase));
        // Only the background carries a GrayImage here, so the number sprite keeps its colour when
        // collected.
        var gray = bgImage.GetComponent<GrayImage>();
        gray.SetGrayEnable(getted);
    }
}
