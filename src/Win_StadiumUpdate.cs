/*
 * Shows the stadium-unlock window for DataCenter.MaxStaNum: the stadium icon and title, plus one
 * entry per skill that SkillManager links to that stadium. OnOpen builds the view and starts
 * FadeGrayImage, which raises the skill icons' _Fade from 0 to 1 while the lock icons turn
 * transparent, and only then shows the close button. Closing sends MsgStadiumUpdateEnd when
 * CurrentCartaslevelId is 2, and disabling stops the color-bar effect started on open.
 */
using Pk2Proto;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class Win_StadiumUpdate : UIWindowBase
{
    private Image stadiumIcon;
    private Text titleText;
    private Text unlockedText;
    private Button closeButton;

    private GameObject skillObj;
    private Transform content;

    private static UnityAction cas;
    private List<Image> skillIconList = new List<Image>();
    private List<Image> lockIconList = new List<Image>();
    private static Material fadeMaterial = null;

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
		Transform color_bar_pos = transform.FindChildRecursive("color_bar_pos");
		// The effect is placed at color_bar_pos with z lowered by 0.2.
		var pos = new Vector3(color_bar_pos.position.x, color_bar_pos.position.y, color_bar_pos.position.z-0.2f);
		Effects.Instance.Play(EffectID.equip_up_color_bar, pos, 1f, default(Quaternion), true);
        fadeMaterial = ResourceManager.Instance.Load<Material>("UI/SpriteMat/Mat_FadeSprite");
        stadiumIcon = transform.FindChildRecursive("StadiumIcon").GetComponent<Image>();
        titleText = transform.FindChildRecursive("TitleText").GetComponent<Text>();
        unlockedText = transform.FindChildRecursive("UnlockedText").GetComponent<Text>();
        closeButton = transform.FindChildRecursive("RewardButton").GetComponent<Button>();
        // Hidden until FadeGrayImage finishes, so this button cannot close the window during the
        // unlock animation.
        closeButton.gameObject.SetActive(false);

        closeButton.onClick.AddListener(() =>
        {
            Singleton<ViewManager>.Instance.CloseWindow("Stadium/Win_StadiumUpdate");
        });

        closeButton.transform.GetComponentInChildren<Text>(true).text = Singleton<TextManager>.Instance["TXT_00116"];

        skillObj = transform.transform.FindChildRecursive("Skill").gameObject;
        content = transform.FindChildRecursive("Content");

        // MaxStaNum 4 gives the sprite Icon_Stadium04.
        stadiumIcon.sprite = Singleton<SpritePool>.Instance.GetSprite("UI/Stadiums/Icon_Stadium" + Singleton<DataCenter>.Instance.MaxStaNum.ToString().PadLeft(2, '0'));
        stadiumIcon.SetNativeSize();
        stadiumIcon.transform.localScale = Vector3.one * 1.3f;
        unlockedText.text = Singleton<TextManager>.Instance["TXT_00461"];
        titleText.text = string.Format(Singleton<TextManager>.Instance["TXT_00474"], Singleton<DataCenter>.Instance.MaxStaNum);

        // Only stadiums 2 and 3 record an event; other values fall through the switch.
        switch (Singleton<DataCenter>.Instance.MaxStaNum)
        {
            case 2:
                Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.SecondMatchOpen);
                break;
            case 3:
                Singleton<DataCenter>.Instance.RecordEvent(RecordEventType.ThirdMatchOpen);
                break;
        }

        List<Pk2Proto.Skill> skills = Singleton<SkillManager>.Instance.GetSkillWithStadium(Singleton<DataCenter>.Instance.MaxStaNum);
        // Each skill gets a clone of the Skill template under Content with scale 1 and z 0. Its
        // SkillIcon starts at _Fade 0, and its lock icon is collected for the fade. The template
        // is deactivated only after the loop, so the clones copy its active state.
        for (int i = 0; i < skills.Count; i++)
        {
            GameObject g = GameObject.Instantiate(skillObj);
            g.transform.SetParent(content);
            g.transform.localScale = Vector3.one;
            g.transform.localPosition = new Vector3(g.transform.localPosition.x, g.transform.localPosition.y, 0);
            g.GetComponentInChildren<Text>().text = Singleton<TextManager>.Instance[skills[i].SkillData.Name];
            g.GetComponentInChildren<Image>().sprite = Singleton<SpritePool>.Instance.GetSprite("UI/AbilityIcons/" + skills[i].SkillData.Icon);
            Image img = g.transform.FindChildRecursive("SkillIcon").GetComponent<Image>();
            img.material = fadeMaterial;
            img.materialForRendering.SetFloat("_Fade", 0);
            skillIconList.Add(img);
            Image imgLock = g.transform.FindChildRecursive("LockIcon").GetComponent<Image>();
            lockIconList.Add(imgLock);
            img.SetNativeSize();
            imgLock.SetNativeSize();
            img.transform.localScale = Vector3.one * 1.5f;
        }
        skillObj.SetActive(false);

        StartCoroutine(FadeGrayImage());
        gameObject.DoPunch(0.15f);
    }

    /// <summary>
    /// Waits 0.5 s, then fades the lock icons to clear over 2 s while setting _Fade to elapsed/1.8
    /// each frame; for example, 0.9 s in gives 0.5. The last frame can pass 1 because time is added
    /// after the check. The button appears about 2.4 s after opening, slightly before the lock fade
    /// ends.
    /// </summary>
    IEnumerator FadeGrayImage()
    {
        yield return new WaitForSeconds(0.5f);
        float time = 1.8f;
        float nowTime = 0f;
        for (int i = 0; i < lockIconList.Count; i++)
        {
            lockIconList[i].DOColor(new Color(1, 1, 1, 0), 2f);
        }
        while (nowTime < time)
        {
            yield return null;
            nowTime += Time.deltaTime;
            foreach (var item in skillIconList)
            {
                item.materialForRendering.SetFloat("_Fade", nowTime / time);
            }
        }
        yield return new WaitForSeconds(0.1f);
        closeButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// Stops the effect that OnOpen plays whenever this object is disabled.
    /// </summary>
    public void OnDisable()
    {
        Effects.Instance.Stop(EffectID.equip_up_color_bar);
    }

    public override void OnClose()
    {
        base.OnClose();
        // The end message is sent only for CurrentCartaslevelId 2; other levels close without it.
        if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.CurrentCartaslevelId == 2)
        {   
            ClientInnerMsg innerMsg = new ClientInnerMsg(OPCODE_GAME.MsgStadiumUpdateEnd);
            Singleton<MessageDispatcher>.Instance.DispatchMessage(innerMsg);
        }
    }

    /// <summary>
    /// Closes the window by the same path as the close button.
    /// </summary>
    static void CloseStadiumUpdateWindow()
    {
        Singleton<ViewManager>.Instance.CloseWindow("Stadium/Win_StadiumUpdate");
    }

}
