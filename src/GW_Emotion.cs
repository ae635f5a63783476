/*
 * Shows emoji, text and skill bubbles over the players during a match, and sends the local
 * player's choices. Intial loads two prefabs and EmotionFun wires the panel: a toggle whose open
 * state is kept in DataCenter, plus ten Emoji and six Emotext buttons that each pass their own
 * object name to Emotion. Emotion parses that name into an EmojiType, sends an EmojiMsg and locks
 * the toggle for five seconds. ReciveMessage handles OpSendemoji by spawning clones and setting
 * isMyEmotion or isOppEmotion. OnRenderUpdate then places and turns those clones beside each head
 * every frame and destroys them after two seconds.
 */
using System;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine.Events;

public class GW_Emotion : WidgetBase
{
    /// <summary>
    /// Toggle for the emoji grid; Emotion disables it and a 5-second timer enables it again.
    /// </summary>
    public Button emotionBtn;
    /// <summary>
    /// Grid of emoji and text buttons; its shown state is mirrored in DataCenter.isOpenEmotion so
    /// it survives the widget being rebuilt.
    /// </summary>
    public GameObject emotionGrid;

    //专家的表情气泡
    public GameObject myExpEmoji;
    public GameObject oppExpEmoji;
    //专家的文字气泡
    public GameObject myExpEmoText;
    public GameObject oppExpEmoText;


    /// <summary>
    /// Image components inside the four bubble backgrounds, found by name in EmotionFun; of these,
    /// only oppExpEmoTextImg gets a sprite assigned, in ReciveMessage.
    /// </summary>
    public Image myExpEmojiImg;
    public Image oppExpEmojiImg;
    public Image myExpEmoTextImg;
    public Image oppExpEmoTextImg;

    /// <summary>
    /// Loaded in Intial; each normal emoji is a fresh clone of it, and the clone's Sprite1 and
    /// Sprite2 children get the emoji sprite.
    /// </summary>
    public GameObject emotionPrefab;
    /// <summary>
    /// Current clone for each side; a new emoji destroys the old clone first, and the 2-second
    /// timer in OnRenderUpdate destroys whatever clone the field holds when it fires.
    /// </summary>
    public GameObject myemotion;
    public GameObject oppemotion;
    /// <summary>
    /// Loaded in Intial; cloned for emoji types whose name contains "Effect", with two fading
    /// sprite children.
    /// </summary>
    public GameObject skillEmotionPrefab;
    public GameObject mySKillEmotion;
    public GameObject oppSkillEmotion;
    /// <summary>
    /// Set true in ReciveMessage once the clone is ready; while true, OnRenderUpdate repositions
    /// the clone every frame, and the cleanup timer sets it back to false.
    /// </summary>
    public bool isMyEmotion = false;
    public bool isOppEmotion = false;
    /// <summary>
    /// Cleared by the 1.2-second skill cleanup timers in ReciveMessage.
    /// </summary>
    public bool isMySkill = false;
    public bool isOppSkill = false;
    /// <summary>
    /// Because OnRenderUpdate runs every frame, these guards make sure only one 2-second removal
    /// timer is registered per shown emoji.
    /// </summary>
    private bool haveMyEmotion = false;
    private bool haveOppEmotion = false;

    /// <summary>
    /// Both prefabs must be loaded before any OpSendemoji arrives, because ReciveMessage clones
    /// them without checking.
    /// </summary>
    public override void Intial(params object[] paras)
    {
        base.Intial();
        emotionPrefab = ResourceManager.Instance.Load<GameObject>("UIPrefab/Emotion/EmotionObj") ;
        skillEmotionPrefab = ResourceManager.Instance.Load<GameObject>("UIPrefab/Emotion/SkillEmotionObj");
        EmotionFun();
    }
    public void EmotionFun()
    {
       
        myExpEmoji = CoordinateSysExt.FindChildRecursive(transform, "MyExpressEmotionjiBG").gameObject;
        oppExpEmoji = CoordinateSysExt.FindChildRecursive(transform, "OppExpressEmotionjiBG").gameObject;
        myExpEmoText = CoordinateSysExt.FindChildRecursive(transform, "MyExpressEmoTextBG").gameObject;
        oppExpEmoText = CoordinateSysExt.FindChildRecursive(transform, "OppExpressEmoTextBG").gameObject;

        // All four bubble backgrounds start hidden, whatever state the prefab was saved in.
        myExpEmoji.SetActive(false);
        oppExpEmoji.SetActive(false);
        myExpEmoText.SetActive(false);
        oppExpEmoText.SetActive(false);

        myExpEmojiImg = CoordinateSysExt.FindChildRecursive(transform, "MyExpressEmotionji").GetComponent<Image>();
        oppExpEmojiImg = CoordinateSysExt.FindChildRecursive(transform, "OppExpressEmotionji").GetComponent<Image>();
        myExpEmoTextImg = CoordinateSysExt.FindChildRecursive(transform, "MyExpressEmoText").GetComponent<Image>();
        oppExpEmoTextImg = CoordinateSysExt.FindChildRecursive(transform, "OppExpressEmoText").GetComponent<Image>();
        
        emotionGrid = CoordinateSysExt.FindChildRecursive(transform, "Grid").gameObject;
        // Restores the open or closed grid state stored in DataCenter, so it matches what the
        // player last chose.
        if (Singleton<DataCenter>.Instance.isOpenEmotion)
        {
            emotionGrid.SetActive(true);
        }
        else
        {
            emotionGrid.SetActive(false);
        }
        //打开关闭栏
        emotionBtn = CoordinateSysExt.FindChildRecursive(transform, "EmotionBtn").GetComponent<Button>();
        // Flips the grid, stores the new state, and moves this widget's parent to the end of its
        // sibling list so it draws above its siblings.
        emotionBtn.onClick.AddListener(() =>
        {
            emotionGrid.SetActive(!emotionGrid.activeSelf);
            Singleton<DataCenter>.Instance.isOpenEmotion = emotionGrid.activeSelf;
            transform.parent.SetAsLastSibling();
        });

        //注册表情按钮
        for (int i = 1; i <= 10; i++)
        {
            // The names are Emoji1 to Emoji10; Emotion parses each name as an EmojiType member, so
            // every button name must match one.
            Button emoBtn = CoordinateSysExt.FindChildRecursive(transform, "Emoji" + i).GetComponent<Button>();
            
            emoBtn.onClick.AddListener(() =>
            {
                // emoBtn is declared inside the loop body, so each closure captures its own button
                // rather than the last one.
                Emotion(emoBtn.name);
            });
        }
        //注册表情文字
        for (int i = 1; i <= 6; i++)
        {
            // Emotext1 to Emotext6, parsed the same way; ReciveMessage later tells these apart by
            // the "Emotext" substring.
            Button emoTextBtn = CoordinateSysExt.FindChildRecursive(transform, "Emotext" + i).GetComponent<Button>();
           
            emoTextBtn.onClick.AddListener(() =>
            {
                Emotion(emoTextBtn.name);
            });
        }
    }
    //5秒内只能发送一次表情
    public void Emotion(string emotionName)
    {
        // The grid is closed at the end of this method, so the stored flag is cleared to match.
        Singleton<DataCenter>.Instance.isOpenEmotion = false;
        EmojiMsg emotionProto = new EmojiMsg();
        // The toggle is disabled before parsing, so the 5-second re-enable timer is registered
        // even if Enum.Parse then throws for an unknown name.
        emotionBtn.interactable = false;
        Timer.Register(5.0f, () =>
         {
             // The timer can fire after the widget is torn down, so the button is checked before
             // use.
             if (emotionBtn != null)
             {
                 emotionBtn.interactable = true;
             }
         }, null);
        emotionProto.Emoji = (EmojiType)Enum.Parse(typeof(EmojiType), emotionName);

        // The sender id lets ReciveMessage decide whether the bubble belongs over the local player
        // or the opponent.
        emotionProto.UserId = Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Id;

        // Nothing is drawn here; bubbles appear only when an OpSendemoji message reaches
        // ReciveMessage.
        Singleton<Game>.Instance.SendExternalMsg(emotionProto);
        emotionGrid.SetActive(false);
    }

    public override void OnRenderUpdate()
    {
        base.OnRenderUpdate();
        if (isMyEmotion)
        {

            // The bubble sits beside the head: it is offset from the head centre against the
            // model's right axis by 1.1 times the half-width of the head dummy's first child
            // renderer. For example, centre (0,1.6,0), right (1,0,0) and extents.x 0.2 give
            // (-0.22,1.6,0).
            Transform headDummy = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyHead, myPlayer.transform);
            Transform dummy = headDummy.GetChild(0);
            Vector3 centerPos = Singleton<Dummys>.Instance.GetDummyCenterPos(Dummys.DummyType.DummyHead, myPlayer.transform);

            Vector3 wordPos = centerPos - myPlayer.GetModel().transform.right * dummy.GetComponent<Renderer>().bounds.extents.x * 1.1f;
            myemotion.transform.position = new Vector3(wordPos.x, wordPos.y, wordPos.z);

            // A low bubble has its height tripled, for example y 0.3 becomes 0.9; a height of zero
            // or below does not rise this way.
            if (myemotion.transform.position.y < 0.4f)
            {
                myemotion.transform.position = new Vector3(wordPos.x, wordPos.y * 3, wordPos.z);
            }

            // Under FreedomCamera the second assignment replaces the first whenever
            // Player.GetMyPlayer is non-null, so the bubble then faces against MyPlayerCamera.
            if (CameraManager.Instance.CurrentCamera.name == "FreedomCamera")
            {
                myemotion.transform.forward = CameraManager.Instance.CurrentCamera.transform.forward * -1;
                if (Player.GetMyPlayer() != null)
                {
                    myemotion.transform.forward = CameraManager.Instance.GetCamera(CameraManager.CameraType.MyPlayerCamera).transform.forward * -1;
                }
            }
            else if (Singleton<ViewManager>.Instance.CurrentViewName == "ResultView")
            {
                myemotion.transform.forward = CameraManager.Instance.CurrentCamera.transform.forward * -1;
            }
            else
            {
                myemotion.transform.forward = CameraManager.Instance.CurrentCamera.transform.forward;
            }
            // The clone is shown only while the expert emoji bubble is hidden; ReciveMessage hides
            // that bubble before it spawns the clone.
            if (!myExpEmoji.activeInHierarchy)
            {
                myemotion.gameObject.SetActive(true);
            }
            if (!haveMyEmotion)
            {
                haveMyEmotion = true;
                // The lambda reads myemotion when it fires, so a clone spawned after this timer
                // was registered is removed when this earlier timer fires.
                Timer.Register(2.0f, () =>
              {
                  if (myemotion != null)
                  {
                      Destroy(myemotion.gameObject);
                  }
                  isMyEmotion = false;
                  haveMyEmotion = false;
              },
      null, null, false, false);
            }
        }

        if (isOppEmotion)
        {
            // Placed with the same head-side offset and low-height rule as the local bubble.
            Transform headDummy = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyHead, oppPlayer.transform);
            Transform dummy = headDummy.GetChild(0);
            Vector3 centerPos = Singleton<Dummys>.Instance.GetDummyCenterPos(Dummys.DummyType.DummyHead, oppPlayer.transform);

            Vector3 wordPos = centerPos - oppPlayer.GetModel().transform.right * dummy.GetComponent<Renderer>().bounds.extents.x * 1.1f;
            oppemotion.transform.position = wordPos;

            if (oppemotion.transform.position.y < 0.4f)
            {
                oppemotion.transform.position = new Vector3(wordPos.x, wordPos.y * 3, wordPos.z);
            }

            // Scale is set again every frame and replaces the 1.6 set at spawn: 1 under
            // FreedomCamera in RoundResultView, 1.4 elsewhere under FreedomCamera, 0.4 in
            // ResultView, and 1.4 otherwise.
            if (CameraManager.Instance.CurrentCamera.name == "FreedomCamera")
            {
                if(Singleton<ViewManager>.Instance.CurrentViewName== "RoundResultView")
                {
                    oppemotion.transform.localScale = Vector3.one;
                    oppemotion.transform.forward = CameraManager.Instance.GetCamera(CameraManager.CameraType.OppPlayerCamera).transform.forward * -1;
                }
                else
                {
                    oppemotion.transform.localScale = Vector3.one * 1.4f;
                    oppemotion.transform.forward = CameraManager.Instance.CurrentCamera.transform.forward;
                }
              
            }
            else if (Singleton<ViewManager>.Instance.CurrentViewName == "ResultView")
            {
                oppemotion.transform.localScale = Vector3.one * 0.4f;
                oppemotion.transform.forward = CameraManager.Instance.CurrentCamera.transform.forward * -1;
            }
            else
            {
                oppemotion.transform.localScale = Vector3.one * 1.4f;
                oppemotion.transform.forward = CameraManager.Instance.CurrentCamera.transform.forward * -1;
            }
            // Unlike the local side, the opponent clone is activated without checking the expert
            // bubble.
            oppemotion.gameObject.SetActive(true);            
            if (!haveOppEmotion)
            {
                haveOppEmotion = true;
                Timer.Register(2.0f, () =>
            {   
                if (oppemotion != null)
                {

                    Destroy(oppemotion.gameObject);
                }
                isOppEmotion = false;
                haveOppEmotion = false;
            },  null, null, false, false);
            }
        }
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);

        switch (message.OpCode())
        {
            // The widget goes active when shooting or goalkeeping starts, except in GAME_GUID
            // games, where it stays as it was.
            case OPCODE_GAME.OpStartShooting:
            case OPCODE_GAME.OpStartGoalkeeping:
                if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_GUID)
                {
                    return;
                }
                Actived = true;
                break;
            // A click outside the UI closes the grid but leaves DataCenter.isOpenEmotion
            // unchanged.
            case OPCODE_GAME.MsgClickNoUiarea:
                emotionGrid.SetActive(false);
                break;
            //收到表情
            case OPCODE_GAME.OpSendemoji:
                // Replays force the widget inactive, so emoji messages are dropped from then on.
                if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_REPLAY)
                {
                    Actived = false;
                }
                if (!Actived)
                {
                    return;
                }

                // Fade time for each half of the skill effect: 0.6 s to reach alpha 145/255 and
                // 0.6 s back to 0, which matches the 1.2 s cleanup timer.
                float t = 0.6f;
                Transform scoreBoard = Singleton<ViewManager>.Instance.GetWidget("ScoreBoard");
                // The message is handled once for each head sculpture that is not the local one;
                // with no such sculpture, nothing is shown.
                VC_HeadSculpture[] headSculptures = scoreBoard.GetComponentsInChildren<VC_HeadSculpture>();
                foreach (var headSculpture in headSculptures)
                {
                    if (headSculpture.headSculptureType == VC_HeadSculpture.HeadSculptureTye.MySculpture)
                    {
                        continue;
                    }

                    // If the message is not an EmojiMsg, the cast gives null and the next line
                    // throws.
                    EmojiMsg emojiMsg = message as EmojiMsg;
                    EmojiType emojiType = emojiMsg.Emoji;
                    // Text emoji always use the opponent text bubble, whoever sent them, and it
                    // hides again after two seconds.
                    if (emojiType.ToString().Contains("Emotext"))
                    {
                        oppExpEmoText.SetActive(true);
                        oppExpEmoTextImg.sprite = ResourceManager.Instance.Load<Sprite>("UI/Emoji/" + emojiType.ToString());
                        oppExpEmoTextImg.SetNativeSize();

                        Timer.Register(2.0f, () =>
                         {
                             if (oppExpEmoText != null)
                             {
                                 oppExpEmoText.SetActive(false);
                             }
                         }, null);
                    }
                    else
                    {
                     
                        // Picture emoji go over the sender's own head, chosen by comparing the
                        // sender id with the local player's id.
                        if (emojiMsg.UserId == Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Id)
                        {
                            if (emojiType.ToString().Contains("Effect"))
                            {
                                // Both sprites start fully transparent and the clone sits above
                                // the head along the model's up axis, by 1.1 times the head
                                // half-width, at scale 0.2.
                                myExpEmoji.SetActive(false);

                                if (mySKillEmotion != null)
                                {
                                    Destroy(mySKillEmotion.gameObject);
                                }

                                mySKillEmotion = Instantiate(skillEmotionPrefab);
                                mySKillEmotion.transform.localScale = Vector3.one * 0.2f;
                                SpriteRenderer sp1 = CoordinateSysExt.FindChildRecursive(mySKillEmotion.transform, "Sprite1").GetComponent<SpriteRenderer>();
                                sp1.color = new Color(1f, 1f, 1f, 0);
                                SpriteRenderer sp2 = CoordinateSysExt.FindChildRecursive(mySKillEmotion.transform, "Sprite2").GetComponent<SpriteRenderer>();
                                sp2.color = new Color(1f, 1f, 1f, 0);

                                Transform headDummy = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyHead, myPlayer.transform);
                                Transform dummy = headDummy.GetChild(0);

                                Vector3 centerPos = Singleton<Dummys>.Instance.GetDummyCenterPos(Dummys.DummyType.DummyHead, myPlayer.transform);

                                Vector3 wordPos = centerPos + myPlayer.GetModel().transform.up * dummy.GetComponent<Renderer>().bounds.extents.x * 1.1f;
                                mySKillEmotion.transform.position = new Vector3(wordPos.x, wordPos.y, wordPos.z);


                                sp1.DOColor(new Color(1f, 1f, 1f, 145f / 255), t).OnComplete(() =>
                                {
                                    sp1.DOColor(new Color(1f, 1f, 1f, 0), t);
                                });
                                sp2.DOColor(new Color(1f, 1f, 1f, 145f / 255), t).OnComplete(() =>
                                {
                                    sp2.DOColor(new Color(1f, 1f, 1f, 0), t);
                                });


                                // Removes the skill clone after both fades finish; a newer clone
                                // stored in the field by then is the one removed.
                                Timer.Register(1.2f, () =>
                                {
                                    if (mySKillEmotion != null)
                                    {
                                        Destroy(mySKillEmotion.gameObject);
                                    }
                                    isMySkill = false;
                                }, null, null, false, false);
                            }
                            else
                            {
                                
                                myExpEmoji.SetActive(false);
                                if (myemotion != null)
                                {
                                    Destroy(myemotion.gameObject);
                                }
                                // The clone starts inactive at scale 0.5 and only appears once
                                // OnRenderUpdate has placed it, because isMyEmotion is set last.
                                myemotion = Instantiate(emotionPrefab);
                                myemotion.gameObject.SetActive(false);
                                myemotion.transform.localScale = Vector3.one * 0.5f;
                                SpriteRenderer sp1 = CoordinateSysExt.FindChildRecursive(myemotion.transform, "Sprite1").GetComponent<SpriteRenderer>();
                                sp1.sprite = ResourceManager.Instance.Load<Sprite>("UI/Emoji/" + emojiType.ToString());
                                SpriteRenderer sp2 = CoordinateSysExt.FindChildRecursive(myemotion.transform, "Sprite2").GetComponent<SpriteRenderer>();
                                sp2.sprite = ResourceManager.Instance.Load<Sprite>("UI/Emoji/" + emojiType.ToString());
                                isMyEmotion = true;
                            }
                        }

                        else
                        {

                            // Same skill effect for the opponent, at scale 0.4 instead of 0.2.
                            if (emojiType.ToString().Contains("Effect"))
                            {
                                oppExpEmoji.SetActive(false);

                                if (oppSkillEmotion != null)
                                {
                                    Destroy(oppSkillEmotion.gameObject);
                                }

                                oppSkillEmotion = Instantiate(skillEmotionPrefab);

                                oppSkillEmotion.transform.localScale = Vector3.one * 0.4f;
                                SpriteRenderer sp1 = CoordinateSysExt.FindChildRecursive(oppSkillEmotion.transform, "Sprite1").GetComponent<SpriteRenderer>();
                                sp1.color = new Color(1f, 1f, 1f, 0);
                                SpriteRenderer sp2 = CoordinateSysExt.FindChildRecursive(oppSkillEmotion.transform, "Sprite2").GetComponent<SpriteRenderer>();
                                sp2.color = new Color(1f, 1f, 1f, 0);

                                Transform headDummy = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyHead, oppPlayer.transform);
                                Transform dummy = headDummy.GetChild(0);

                                Vector3 centerPos = Singleton<Dummys>.Instance.GetDummyCenterPos(Dummys.DummyType.DummyHead, oppPlayer.transform);

                                Vector3 wordPos = centerPos + oppPlayer.GetModel().transform.up * dummy.GetComponent<Renderer>().bounds.extents.x * 1.1f;
                                oppSkillEmotion.transform.position = wordPos;

                                sp1.DOColor(new Color(1f, 1f, 1f, 145f / 255), t).OnComplete(() =>
                                {
                                    sp1.DOColor(new Color(1f, 1f, 1f, 0), t);
                                });
                                sp2.DOColor(new Color(1f, 1f, 1f, 145f / 255), t).OnComplete(() =>
                                {
                                    sp2.DOColor(new Color(1f, 1f, 1f, 0), t);
                                });

                                Timer.Register(1.2f, () =>
                                {
                                    if (oppSkillEmotion != null)
                                    {
                                        Destroy(oppSkillEmotion.gameObject);
                                    }

                                    isOppSkill = false;
                                }, null, null, false, false);
                            }
                            else
                            {
                                //专家表情不需要出现在表情窗口
                                oppExpEmoji.SetActive(false);

                                if (oppemotion != null)
                                {
                                    Destroy(oppemotion.gameObject);
                                }
                                // The spawn scale of 1.6 lasts only until the next OnRenderUpdate,
                                // which sets a scale based on the camera and view.
                                oppemotion = Instantiate(emotionPrefab);
                                oppemotion.gameObject.SetActive(false);

                                oppemotion.transform.localScale = Vector3.one * 1.6f;
                                SpriteRenderer sp1 = CoordinateSysExt.FindChildRecursive(oppemotion.transform, "Sprite1").GetComponent<SpriteRenderer>();
                                sp1.sprite = ResourceManager.Instance.Load<Sprite>("UI/Emoji/" + emojiType.ToString());
                                SpriteRenderer sp2 = CoordinateSysExt.FindChildRecursive(oppemotion.transform, "Sprite2").GetComponent<SpriteRenderer>();
                                sp2.sprite = ResourceManager.Instance.Load<Sprite>("UI/Emoji/" + emojiType.ToString());
                                isOppEmotion = true;
                            }
                        }
                    }
                }
                break;
        }
    }
}
