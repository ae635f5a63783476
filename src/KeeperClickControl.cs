/*
 * Drives an on-screen click hint for the goalkeeper built from three child images: an outer ring,
 * a default image and a perfect image. The static methods are the public API, and each first runs
 * CheckInstance. CheckInstance instantiates the GamePlay/ClickHint prefab under the MainCanvas
 * object when no live instance exists, resets the default image to white, activates the hint and
 * kills any running tween. Because the instance registers itself in Awake, the prefab must carry
 * this component. States are shown by toggling which images are active, and tweens either shrink
 * the ring or fade the default image and then run a caller's callback.
 */
using DG.Tweening;

using UnityEngine;

using UnityEngine.UI;



public class KeeperClickControl : MonoBehaviour

{

    private RectTransform outImage,defaultImage,perfectImage;

    /// <summary>
    /// Static so the static API can reach the single live hint. Unity's overloaded bool check in
    /// CheckInstance treats a destroyed instance as missing and creates a new one.
    /// </summary>
    private static  KeeperClickControl instance;

    /// <summary>
    /// Last tween started. CheckInstance kills it before each new action so that a stale scale or
    /// fade cannot finish on top of the new state.
    /// </summary>
    private Tweener currentTweener;



    private void Awake()

    {

        outImage = transform.FindChildRecursive("OutImage").GetComponent<RectTransform>();

        defaultImage = transform.FindChildRecursive("DefaultImage").GetComponent<RectTransform>();

        perfectImage = transform.FindChildRecursive("PerfectImage").GetComponent<RectTransform>();

        instance = this;

    }



    /// <summary>
    /// Resets the ring to full size and shrinks it to 0.45 over the given seconds while the default
    /// image is shown, then swaps to the perfect image when done. For example, FadeDarkToLight(pos,
    /// 0.8f) lights up 0.8 s later unless another static call kills the tween first.
    /// </summary>
    private void ShowProgress(float seconds)
    {
        
        outImage.localScale = Vector3.one;
        outImage.gameObject.SetActive(true);
        perfectImage.gameObject.SetActive(false);
        defaultImage.gameObject.SetActive(true);
        currentTweener = outImage.DOScale(Vector3.one * 0.45f, seconds);
        currentTweener.onComplete = () =>
        {
            perfectImage.gameObject.SetActive(true);
            defaultImage.gameObject.SetActive(false);
        };
    }



    void RevertDefaultAlpha()
    {
        defaultImage.GetComponent<Image>().color = Color.white;
    }

    /// <summary>
    /// The light, dark and red states each leave only one image visible and always hide the ring:
    /// perfect for light, default for dark and red.
    /// </summary>
    void SwitchLightState()
    {
        if (outImage.gameObject.activeSelf)
        {
            outImage.gameObject.SetActive(false);
        }

        if (!perfectImage.gameObject.activeSelf)
        {
            perfectImage.gameObject.SetActive(true);
        }

        if (defaultImage.gameObject.activeSelf)
        {
            defaultImage.gameObject.SetActive(false);
        }
    }
    void SwitchDarkState()
    {
        if (outImage.gameObject.activeSelf)
        {
            outImage.gameObject.SetActive(false);
        }

        if (perfectImage.gameObject.activeSelf)
        {
            perfectImage.gameObject.SetActive(false);
        }

        if (!defaultImage.gameObject.activeSelf)
        {
            defaultImage.gameObject.SetActive(true);
        }
    }
    
    
    void SwitchRedState()
    {
        if (outImage.gameObject.activeSelf)
        {
            outImage.gameObject.SetActive(false);
        }

        if (perfectImage.gameObject.activeSelf)
        {
            perfectImage.gameObject.SetActive(false);
        }

        if (!defaultImage.gameObject.activeSelf)
        {
            defaultImage.gameObject.SetActive(true);
        }
        // The red tint is applied every time, as CheckInstance has just restored white.
        defaultImage.GetComponent<Image>().color = Color.red;
    }





    /// <summary>
    /// Fades the alpha of the default image. The callback is the tween's onComplete, so it does not
    /// run if CheckInstance kills the fade early.
    /// </summary>
    private void FadeDarkStateAlphaImpl(float desAlpa, float time, TweenCallback callBack)
    {
        SwitchDarkState();
        var img = defaultImage.GetComponent<Image>();

        currentTweener = img.DOFade(desAlpa, time);
        currentTweener.onComplete = callBack;
    }

    private void FadeRedAlphaImpl(float desAlpa, float time, TweenCallback callBack)
    {
        SwitchRedState();
        var img = defaultImage.GetComponent<Image>();

        currentTweener = img.DOFade(desAlpa, time);
        currentTweener.onComplete = callBack;
    }

    /// <summary>
    /// 打开point图标
    /// </summary>
    public void OpenOutImage()
    {
        
        if (!outImage.gameObject.activeSelf)
        {
            outImage.gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// Moves the hint to a screen point converted through the UI camera, then starts the
    /// shrinking-ring progress for the given duration.
    /// </summary>
    public static void FadeDarkToLight(Vector2 screenPos, float duration)
    {
        CheckInstance();

        
        var ca = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
        var worldPos = ca.ScreenToWorldPoint(screenPos);
        instance.transform.position = worldPos;
        instance.transform.ResetZ();
        instance.ShowProgress(duration);
    }

    private static void CheckInstance()
    {
        if (!instance)
        {
            var click = ResourceManager.Instance.Load<GameObject>("GamePlay/ClickHint");
            var clickAsset = GameObject.Instantiate(click);
            var canvasGo = GameObject.FindGameObjectWithTag("MainCanvas");
            // SetParent with one argument keeps world transforms, so the scale is set back to one
            // afterwards and the hint is moved last so it draws above its siblings.
            clickAsset.transform.SetParent(canvasGo.transform);

            clickAsset.transform.localScale = Vector3.one;
            clickAsset.transform.SetAsLastSibling();
        }

        // Runs on every static call, so for example ShowDarkState after a red fade restores an
        // opaque white image and stops the fade.
        instance.RevertDefaultAlpha();
        instance.gameObject.transform.ResetZ();
        instance.gameObject.SetActive(true);
        if (instance.currentTweener != null)
        {
            instance.currentTweener.Kill(false);
        }
    }
    
    public static void ShowLightState()
    {
        CheckInstance();
        instance.SwitchLightState();
    }

    /// <summary>
    /// Even a position read goes through CheckInstance, which creates and activates the hint and
    /// kills any running tween.
    /// </summary>
    public static Vector3 GetPos()
    {
        CheckInstance();
        return instance.transform.position;
    }
    
    public static void ShowDarkState()
    {
        CheckInstance();
        instance.SwitchDarkState();
    }
    
    
    public static void FadeDarkStateAlpha(float desAlpha, float time, TweenCallback callBack)
    {
        CheckInstance();
        instance.FadeDarkStateAlphaImpl(desAlpha, time, callBack);
    }

    
    public static void FadeRedStateAlpha(float desAlpha, float time, TweenCallback callBack)
    {
        CheckInstance();
        instance.FadeRedAlphaImpl(desAlpha, time, callBack);
    }
    
    /// <summary>
    /// CheckInstance runs first, so calling Hide when no hint exists creates one and then
    /// deactivates it.
    /// </summary>
    public static void Hide()
    {
        CheckInstance();
        instance.gameObject.SetActive(false);
    }


    public static void SetScreenPos(Vector2 screenPos)
    {
        CheckInstance();
        var ca = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
        var worldPos = ca.ScreenToWorldPoint(screenPos);
        instance.transform.position = worldPos;
        instance.transform.ResetZ();
    }
}
