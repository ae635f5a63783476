/*
 * Shows zero to three star images under this object. Init looks up the three children once.
 * SetStarCount hides the whole object for a count of zero and otherwise shows that many stars.
 */
using UnityEngine;

public class AppearanceStar : MonoBehaviour
{
    private Transform starTf1;
    private Transform starTf2;
    private Transform starTf3;
    /// <summary>
    /// Init sets this on its first call, so the child lookups happen only once.
    /// </summary>
    private bool inited = false;

    private void Init()
    {
        if (inited)
        {
            return;
        }
        inited = true;
        starTf1 = transform.FindChildRecursive("StarImage1");
        starTf2 = transform.FindChildRecursive("StarImage2");
        starTf3 = transform.FindChildRecursive("StarImage3");
    }
    public void SetStarCount(int count)
    {
        // Init is called here so that SetStarCount works even when it is called before anything
        // else.
        Init();
        if (count == 0)
        {
            // Only the root is hidden, and the stars keep their last state until a later nonzero
            // count sets them.
            transform.gameObject.SetActive(false);
        }
        else if (count == 1)
        {
            transform.gameObject.SetActive(true);
            starTf1.gameObject.SetActive(true);
            starTf2.gameObject.SetActive(false);
            starTf3.gameObject.SetActive(false);            
        }
        else if (count == 2)
        {
            transform.gameObject.SetActive(true);
            starTf1.gameObject.SetActive(true);
            starTf2.gameObject.SetActive(true);
            starTf3.gameObject.SetActive(false);            
        }
        else
        {
            // Any count above two, and any negative count, lands here and shows all three stars.
            transform.gameObject.SetActive(true);
            starTf1.gameObject.SetActive(true);
            starTf2.gameObject.SetActive(true);
            starTf3.gameObject.SetActive(true);
        }
    }
}
