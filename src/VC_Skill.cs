/*
 * Builds the in-match skill button bar for the local player and reacts to game messages about
 * skills. Intial shows the panel only in single-play or test games, looks up the coin warning, the
 * Block graphic and the optional level dropdown, then calls LoadSkills. For a shooter, that call
 * waits until the shoot camera fade-in clip has played. LoadSkills walks the skill grooves and
 * calls SetSkill for each equipped skill, and SetSkill creates a button wired to request, send and
 * run the skill. ReciveMessage maps server and inner messages to button use or hiding, and OnLeave
 * tears everything down.
 */
using System.Collections.Generic;
using PK2;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Pk2Proto;

public class VC_Skill : ViewComponetBase
{
    List<GameObject> noSkilList = new List<GameObject>();
    List<GameObject> notUnlock = new List<GameObject>();
    Dictionary<int, VC_SkillButton> skillBtnDic = new Dictionary<int, VC_SkillButton>();
    Text skillNameTimer;
    public static int dropDwonCurrentVal = 0;
    private List<GameObject> allSkillGo = new List<GameObject>();
    Empty4Raycast block;
    Dropdown dropDown;
    public Text coinNotEnoughText;
    public CanvasGroup CoinNotEnoughCanvasGroup;
    public List<Vector3> playerWallPos = new List<Vector3>();
    bool testSkill;
    Timer t;

    /// <summary>
    /// Beginners get false here, so the panel is never set up during the beginner flow.
    /// </summary>
    public override bool NeedInitial
    {
        get
        {
            if (Game.Instance.IsBeginner)
            {
                return false;
            }
            return true;
        }
    }

    public override void Intial(params object[] paras)
    {
        base.Intial();
        if (Game.Instance.GameType == GAME_TYPE.GAME_SINGLE_PLAY || Game.Instance.GameType == GAME_TYPE.GAME_TEST)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
        // The warning label sits under a sibling of this panel, so the search starts from the
        // parent; its parent object is hidden and holds the CanvasGroup that the coin tween fades.
        coinNotEnoughText = transform.parent.FindChildRecursive("SkillCoinNotEnoughImage").GetComponentInChildren<Text>();
        coinNotEnoughText.transform.parent.gameObject.SetActive(false);
        CoinNotEnoughCanvasGroup = coinNotEnoughText.transform.parent.GetComponent<CanvasGroup>();
        block = transform.parent.FindChildRecursive("Block").GetComponent<Empty4Raycast>();
        block.raycastTarget = false;
        Transform dropDownTran = transform.FindChildRecursive("SkillLevel");
        // When the TestSkill config flag is on, skills without an icon still get a button (see
        // SetSkill).
        testSkill = GameConfigurations.Instance.GetMyConfig<bool>("TestSkill");
        if (dropDownTran != null)
        {
            dropDown = dropDownTran.GetComponent<Dropdown>();
        }
        else
        {
            dropDown = null;
        }
        if(dropDown != null)
        {
            // dropDwonCurrentVal is static, so the last used skill level carries over to the next
            // instance of this panel.
            dropDown.value = dropDwonCurrentVal;
        }

        for (int i = 0; i < noSkilList.Count; i++)
        {
            PK2.ObjectPool.Instance.Release(PoolType.NoSkillGroove, noSkilList[i]);
        }
        noSkilList.Clear();
        for (int i = 0; i < notUnlock.Count; i++)
        {
            PK2.ObjectPool.Instance.Release(PoolType.NotUnlockGroove, notUnlock[i]);
        }
        notUnlock.Clear();


        // A shooter's panel stays hidden for the length of the ShootCamera fade-in clip, then
        // shows and loads its buttons; t is kept so OnLeave can cancel the pending callback.
        if (Player.GetMyPlayer().IsShooter)
        {
            Animator a = CameraManager.Instance.GetCamera(CameraManager.CameraType.ShootCamera).GetComponent<Animator>();
            AnimationClip c = AnimationManager.Instance.GetClip(a, "ShootCameraFadeIn");
            var len = c.length;
            gameObject.SetActive(false);
            t = Timer.Register(len, () =>
                    {
                        gameObject.SetActive(true);
                        LoadSkills();
                    });
        }
        else
        {
         LoadSkills();   
        }
    }

    /// <summary>
    /// Rebuilds the button map from the skill grooves, taking shoot skills while shooting and keep
    /// skills otherwise; with zero equipped skills it returns before touching any groove.
    /// </summary>
    private void LoadSkills()
    {
        skillBtnDic.Clear();
        int EquipedSkillCount = 0;
        if (myPlayer.IsShooting)
        {
            EquipedSkillCount = SkillManager.Instance.GetEquipedShootSkillCount();
        }
        else
        {
            EquipedSkillCount = SkillManager.Instance.GetEquipedKeepSkillCount();
        }
        if (EquipedSkillCount == 0)
        {
            return;
        }
        SkillGroove[] grooves = SkillManager.Instance.GetGrooves();
        int count = 0;
        // i is the groove's own position, used later for the use-skill message, while count is the
        // slot index in the layout. count advances even when SetSkill returns early for a skill
        // without an icon, which leaves that slot empty.
        for (int i = 0; i < grooves.Length; i++)
        {
            if (myPlayer.IsShooting)
            {
                if (grooves[i].GrooveState == GrooveState.Opened && grooves[i].ShootSkillId != 0)
                {
                    SetSkill((int)grooves[i].ShootSkillId, SkillManager.Instance.GetSkillInfo(grooves[i].ShootSkillId).SkillLevel, i, count, EquipedSkillCount);
                    count++;
                }
            }
            else
            {
                if (grooves[i].GrooveState == GrooveState.Opened && grooves[i].KeepSkillId != 0)
                {
                    SetSkill((int)grooves[i].KeepSkillId, SkillManager.Instance.GetSkillInfo(grooves[i].KeepSkillId).SkillLevel, i, count, EquipedSkillCount);
                    count++;
                }
            }
        }
    }

    /// <summary>
    /// Creates one skill button in layout slot index of the root matching totalCount; skills with
    /// no icon are skipped unless testSkill is set.
    /// </summary>
    private void SetSkill(int id, int lv, int groovePos, int index, int totalCount)
    {
        Skill s = SkillManager.Instance.GetSkillById(id);
        if (string.IsNullOrEmpty(s.SkillIcon) && !testSkill)
        {
            return;
        }
        Transform root = null;
        // Only totals of 1, 2 or 3 pick a root, and index picks the child slot. For example, the
        // third of three equipped skills goes under child 2 of ThreeSkillRoot. Any other total
        // leaves root null.
        switch (totalCount)
        {
            case 1:
                root = transform.FindChildRecursive("OneSkillRoot").GetChild(index);
                break;
            case 2:
                root = transform.FindChildRecursive("TwoSkillRoot").GetChild(index);
                break;
            case 3:
                root = transform.FindChildRecursive("ThreeSkillRoot").GetChild(index);
                break;
        }
        GameObject go = GameObject.Instantiate(ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/VC_SkillButton"), root, false);
        go.gameObject.SetActive(true);
        allSkillGo.Add(go);
        VC_SkillButton skillBtn = go.GetComponent<VC_SkillButton>();
        if (skillBtn == null)
        {
            skillBtn = go.AddComponent<VC_SkillButton>();
        }
        // The use callback does three things in order: it dispatches an inner MsgRequestUseSkill
        // carrying the skill id, sends the use message by groove position, and then runs the
        // ability locally at the skill's current level.
        skillBtn.SetParams((uint)id, groovePos, (uint skillId, int _groovePos) =>
        {
            ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgRequestUseSkill);
            msg.Put("skill_id", skillId);
            MessageDispatcher.Instance.DispatchMessage(msg);
            SkillManager.Instance.SendUseSkillMsg(_groovePos);
            SkillManager.Instance.UseAbility((int)skillId, SkillManager.Instance.GetSkillInfo(skillId).SkillLevel, SkillUser.MyPlayer);
        }, false, (int notEnough, Vector3 position) =>
        {
            // A notEnough value of 2 shows text TXT_00610 and any other value shows TXT_00099.
            coinNotEnoughText.text = notEnough == 2 ? (string)TextManager.Instance["TXT_00610"] : (string)TextManager.Instance["TXT_00099"];
            CoinNotEnoughCanvasGroup.gameObject.SetActive(true);
            // Killing the running fade first means a repeated tap restarts the 2-second fade from
            // full opacity instead of stacking two fades.
            if (coinTweener != null)
            {
                coinTweener.Kill();
            }
            CoinNotEnoughCanvasGroup.alpha = 1;
            coinTweener = CoinNotEnoughCanvasGroup.DOFade(0, 2);
            CoinNotEnoughCanvasGroup.transform.position = position + new Vector3(0f, 0.3f, 0);
            // When the fade ends, the label is hidden and coinTweener is cleared, so the next tap
            // starts fresh.
            coinTweener.onComplete = () => { CoinNotEnoughCanvasGroup.gameObject.SetActive(false); coinTweener = null; };
            CoinNotEnoughCanvasGroup.transform.DOMoveY(CoinNotEnoughCanvasGroup.transform.position.y + 0.3f, 2);
        });
        // Dictionary.Add throws on a duplicate key, so each skill id can get only one button per
        // load.
        skillBtnDic.Add(id, skillBtn);
    }

    /// <summary>
    /// Holds the current fade of the coin warning so a new warning can cancel it.
    /// </summary>
    DG.Tweening.Tweener coinTweener;

    /// <summary>
    /// Tells local listeners through MsgSkillUsed which skill id and level were just used.
    /// </summary>
    private static void SendLocalSkillUsedMsg(int id, int level)
    {
        ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgSkillUsed);
        msg.Put("SkillId", id);
        msg.Put("SkillLevel", level);
        MessageDispatcher.Instance.DispatchMessage(msg);
    }
    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        switch (message.OpCode())
        {
            case OPCODE_GAME.OpUseSkill:
                UseSkillMsg m = message as UseSkillMsg;
                if (m == null)
                {
                    break;
                }
                foreach (var kv in skillBtnDic)
                {
                    // A button reacts only when the message is for the local player's id; the
                    // first button whose skill id matches plays its use effect, stores the level
                    // for the dropdown and sends the local MsgSkillUsed.
                    if (kv.Value.SkillId == (uint)m.SkillId && m.PlayerId == Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Id)
                    {
                        kv.Value.UseSkill();
                        dropDwonCurrentVal = m.SkillLevel-1; //技能等级1对应dropDownIndex0   
                        SendLocalSkillUsedMsg(m.SkillId, m.SkillLevel);
                        break;
                    }
                }
                break;

            case OPCODE_GAME.MsgPassionChanged:
                break;
            case OPCODE_GAME.MsgHideSkill:
                ClientInnerMsg hide = (ClientInnerMsg)message;
                // A hide value of true deactivates the panel and false shows it again.
                bool b = hide.Get<bool>("hide");
                gameObject.SetActive(!b);
                break;
            case OPCODE_GAME.MsgShooterStartRun:
            case OPCODE_GAME.MsgBallShooted:
                // When the shot starts or the ball is shot, the panel hides and, at the UsingSkill
                // guide level, the finger guide block is closed.
                if (Archive.GetGuidLevel() == GuidLevel.UsingSkill)
                {
                    FingerGuid.CloseBlock();
                }
                gameObject.SetActive(false);
                if (Player.GetMyPlayer().IsKeeper)
                {
                    // For a keeper, the Block graphic catches raycasts for one second after this
                    // message and is then turned off again.
                    block.raycastTarget = true;
                    Timer.Register(1f, () =>
                    {
                        block.raycastTarget = false;
                    });
                }
                break;
        }
    }

    public override void OnLeave()
    {
        base.OnLeave();
        // The buttons were created with Instantiate in SetSkill, so they are destroyed here
        // instead of being returned to a pool; only the two groove lists go back to the object
        // pool.
        allSkillGo.ForEach(s => { Destroy(s); });
        allSkillGo.Clear();
        for (int i = 0; i < noSkilList.Count; i++)
        {
            PK2.ObjectPool.Instance.Release(PoolType.NoSkillGroove, noSkilList[i]);
        }
        noSkilList.Clear();
        for (int i = 0; i < notUnlock.Count; i++)
        {
            PK2.ObjectPool.Instance.Release(PoolType.NotUnlockGroove, notUnlock[i]);
        }
        if(t != null)
        {
            t.Cancel();
        }
        notUnlock.Clear();
    }

    void OnDestroy()
    {
        // The true argument lets GetComponentInChildren find the label even while its parent is
        // inactive, and that parent is then hidden.
        coinNotEnoughText = transform.parent.FindChildRecursive("SkillCoinNotEnoughImage").GetComponentInChildren<Text>(true);
        coinNotEnoughText.transform.parent.gameObject.SetActive(false);
    }
}
