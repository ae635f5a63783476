/*
 * Shows zero to three star images under this object for a given count, finding the three child
 * transforms on first use.
 */
using UnityEngine;

public class FacadeStar : MonoBehaviour
{
    Transform starTf1;
    Transform starTf2;
    Transform starTf3;
    bool inited;
    private void Init()
    {
        if (inited)
            return;
        inited = true;
        starTf1 = transform.FindChildRecursive("StarImage1");
        starTf2 = transform.FindChildRecursive("StarImage2");
        starTf3 = transform.FindChildRecursive("StarImage3");
    }
    public void SetStarCount(int count)
    {
        Init();
        // 0 hides the whole object; 1 or 2 show that many stars; any other value, including
        // negatives and values over 3, shows all three.
        if (count == 0)
        {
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
            transform.gameObject.SetActive(true);
            starTf1.gameObject.SetActive(true);
            starTf2.gameObject.SetActive(true);
            starTf3.gameObject.SetActive(true);
        }
    }
}
