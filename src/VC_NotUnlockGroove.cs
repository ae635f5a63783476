/*
 * View for a groove slot that is not yet unlocked. SetParams stores the position, type and owning
 * SkillView, looks up the slot's unlock data from SkillManager and turns on the lock image when
 * the required stadium level is above DataCenter.MaxStaNum; a click shows a localized error tip
 * containing that level through the view. PlayMode applies the same data with no view and disables
 * the button and its animation.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;

public class VC_NotUnlockGroove : MonoBehaviour
{
    /// <summary>
    /// Starts at the sentinel, so InvalidPos is true until a position is set.
    /// </summary>
    uint _groovePos = _invalidPos;

    public uint groovePos
    {
        get
        {
            return _groovePos;
        }
        set
        {
            _groovePos = value;
        }
    }

    Transform lockTf;
    Button unlockButton;

    bool inited;
    Pk2Proto.GrooveType type;
    const uint _invalidPos = SkillManager.grooveNoSkill;
    GrooveUnlockData unlockData;

    public void ResetInvalidPos()
    {
        groovePos = _invalidPos;
    }


    public bool InvalidPos()
    {
        return groovePos == _invalidPos;
    }

    void Init()
    {
        if (inited)
        {
            return;
        }
        inited = true;
        lockTf = transform.FindChildRecursive("LockImage",false);
        unlockButton = transform.GetComponent<Button>();
        // The handler reads unlockData and view at click time, so it reflects the last SetParams;
        // with no view, as after PlayMode, nothing is shown.
        unlockButton.onClick.AddListener(delegate
        {
            // 弹出提示文本
            if (view != null)
            {
                view.ErrorTip(string.Format(Singleton<TextManager>.Instance["TXT_00460"], unlockData.StadiumLv));
            }
            
        });

        ba = transform.GetComponentInChildren<ButtonAnimation>();
    }
    ButtonAnimation ba;

    SkillView view;
    public void SetParams(uint groovePos, Pk2Proto.GrooveType type, SkillView view)
    {
        // Init runs first because ba, lockTf and unlockButton are only found there; ba is
        // re-enabled each call, and PlayMode turns it off afterwards.
        Init();
        ba.enabled = true;

        this.groovePos = groovePos;
        this.type = type;
        this.view = view;

        (transform as RectTransform).offsetMax = Vector2.zero;
        (transform as RectTransform).offsetMin = Vector2.zero;


        unlockData = Singleton<SkillManager>.Instance.GetUnlockGrooveData(groovePos);

        // Example: StadiumLv 5 with MaxStaNum 5 returns early and leaves the lock image as it was;
        // with MaxStaNum 4 the lock is turned on. This method only ever turns the lock on.
        if (unlockData.StadiumLv <= Singleton<DataCenter>.Instance.MaxStaNum)
        {
            return;
        }
        else
        {
            if (!lockTf.gameObject.activeSelf)
            {
                lockTf.gameObject.SetActive(true);
            }
        }
    }


    public void PlayMode(uint groovePos, GrooveType type)
    {
        SetParams(groovePos, type, null);
        unlockButton.enabled = false;
        ba.enabled = false;
    }

}
