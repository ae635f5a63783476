/*
 * View for an empty skill groove slot: it holds a groove position and the SkillView it belongs to,
 * and forwards clicks on its child Button to that view with the position. Init finds the child
 * parts once, on whichever of SetParam or PlayMode is called first; SetParam shows the tip image
 * and plus animation, PlayMode hides them and stops the button animation.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
public class VC_NoSkillGroove : MonoBehaviour
{
    /// <summary>
    /// Sentinel meaning no position is set; ResetInvalidPos stores it and InvalidPos tests for it.
    /// </summary>
    const uint _invalidPos = SkillManager.grooveNoSkill;
    [SerializeField]
    uint groovePos;

    ButtonAnimation ba;
    Image tipImage;
    Animator plusAnimator;

    SkillView view;

    public void ResetInvalidPos()
    {
        groovePos = _invalidPos;
    }

    public bool InvalidPos()
    {
        return groovePos == _invalidPos;
    }

    bool inited;
    void Init()
    {
        if (inited)
        {
            return;
        }
        inited = true;
        // 初始化界面
        (transform as RectTransform).offsetMin = Vector2.zero;
        (transform as RectTransform).offsetMax = Vector2.zero;

        ba = transform.FindChildRecursive("NOSkillImage", false).GetComponent<ButtonAnimation>();
        ba.enabled = true;

        tipImage = transform.FindChildRecursive("TipImage",false).GetComponent<Image>();

        plusAnimator = transform.GetComponentInChildren<Animator>();

        var button = transform.GetComponentInChildren<Button>();
        // The handler reads groovePos and view at click time, so later SetParam calls take effect
        // without adding another listener; with no view set the click does nothing.
        button.onClick.AddListener(delegate
            {
                if (view != null)
                {
                    view.OnClickNoSkillGroove(groovePos);
                }
            });
    }

    public void SetParam(uint groovePos,SkillView view)
    {
        this.groovePos = groovePos;
        this.view = view;
        Init();
        // Init must run first because tipImage and plusAnimator are only found there.
        tipImage.gameObject.SetActive(true);
        plusAnimator.enabled = true;
    }

    public void PlayMode()
    {
        Init();
        this.ba.enabled = false;
        // 隐藏提示图标
        tipImage.gameObject.SetActive(false);
        plusAnimator.enabled = false;
    }

}
