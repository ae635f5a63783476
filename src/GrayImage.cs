/*
 * Switches an Image between a gray and a normal material, both loaded once and shared by every
 * instance, and can fade a private copy of the gray material toward color.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class GrayImage : MonoBehaviour
{
    Image image;

    static Material grayMaterial = null;
    static Material normalMaterial;
    void Awake()
    {
        if (image == null)
        {
            Init();
        }
    }

    void Init()
    {
        image = transform.GetComponent<Image>();
        if (grayMaterial == null)
        {
            grayMaterial = ResourceManager.Instance.Load<Material>("UI/SpriteMat/Mat_GraySprite");
            normalMaterial = ResourceManager.Instance.Load<Material>("UI/SpriteMat/Mat_NormalSprite");
        }
        // A new GrayImage turns gray as soon as it initializes.
        image.material = grayMaterial;
    }
    public void SetGrayEnable(bool enabled = true)
    {
        if (image == null)
        {
            Init();
        }
        if (enabled)
        {
            image.material = grayMaterial;
            // This writes _Fade on the shared gray material, so every image using it sees the
            // change.
            image.material.SetFloat("_Fade", 0);
        }
        else
        {
            image.material = normalMaterial;
        }
    }
    public void FadeGray2Color(float time)
    {
        SetGrayEnable(true);
        // The copy lets this image fade alone; _Fade follows f/time, which Mathf.Lerp clamps to 0
        // to 1.
        Material fadeMaterial = new Material(grayMaterial);
        image.material = fadeMaterial;
        Timer.Register(time, null, null, f =>
        {
            fadeMaterial.SetFloat("_Fade", Mathf.Lerp(0, 1, f/time));

        }, false, false);
    }
       
}
