/*
 * Shows a pop-up for one skill with its name, description and upgrade button, plus either an equip
 * button or a shop button, and rebuilds that layout each time it opens or the player's data
 * changes. Init runs once, guarded by the cbl flag. It looks up child controls by name, wires the
 * close, select and shop clicks, and places a pooled VC_SkillItem under SkillItemDummy. OnOpen
 * passes the skill, groove type and callback to PopUp, which stores them in fields that the click
 * handlers read later. ReciveMessage re-runs PopUp with those stored fields, and OnClose destroys
 * any guide particle and closes the blocking window opened while guiding.
 */
using Google.Protobuf;
using Pk2Proto;
using PK2;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class SkillPopUpMenu : UIWindowBase
{
    /// <summary>
    /// Mirrors SkillView.guiding. While it is true, selecting a skill opens EmptyBlockWindow, PopUp
    /// points a finger guide at the select button, and OnClose closes that window again.
    /// </summary>
    private bool guiding => SkillView.guiding;

    [SerializeField]
    private Color coinNotEnoughColor=Color.red;
    [SerializeField]
    private Color coinColor=Color.black;
    private Button closeButton;
    private Button selectButton;
    private Text selectText;
    private Button upButton;
    private Text upText;
    private Text maxLvText;
    private Text coinText;
    private RectTransform coinImageTF;
    private const float coinPos=0;
    private Button shopButton;
    private Text shopText;
    private Text notUnlockText;
    private Text skillNameText;
    private Text skillDescText;
    /// <summary>
    /// Set by PopUp. It is invoked only when the select click adds a skill to a groove, with
    /// AddSkillSuccessed or AddSkillFailed, and never when a skill is removed.
    /// </summary>
    private Action<Pk2Proto.Skill,SkillOperate> selectAction;
    private Pk2Proto.Skill skill;
    private SkillInfo skillInfo;
    private GrooveType type;
    private static UnityAction cal=()=>{
        ViewManager.Instance.OpenView("Store/NewStoreView",new object[]{StorePart.GemAndCoinStore,true});
    };
    private Animator canntSelectAnim;
    private Transform itemDummy;
    private VC_SkillItem skillItem;

    private UIFlowLight flowLight;

    private GameObject particle;

    private void Init()
    {

        // OnEnable and PopUp both call Init. Without this guard, the click listeners would be
        // added again and another pooled skill item taken on every call.
        if(this.cbl) return;
        cbl = true;
        closeButton=CoordinateSysExt.FindChildRecursive(transform,"CloseButton").GetComponent<Button>();
        closeButton.onClick.AddListener(CloseWindow);


        skillNameText=CoordinateSysExt.FindChildRecursive(transform,"SkillNameText").GetComponent<Text>();
        skillDescText=CoordinateSysExt.FindChildRecursive(transform,"SkillDescText").GetComponent<Text>();
        notUnlockText=CoordinateSysExt.FindChildRecursive(transform,"NotUnlockText").GetComponent<Text>();


        upButton=CoordinateSysExt.FindChildRecursive(transform,"UpButton").GetComponent<Button>();
        flowLight = upButton.transform.GetComponentInChildren<UIFlowLight>();

        upText=CoordinateSysExt.FindChildRecursive(upButton.transform,"UpDescText").GetComponent<Text>();
        maxLvText=CoordinateSysExt.FindChildRecursive(upButton.transform,"MaxLvText").GetComponent<Text>();
        coinImageTF=CoordinateSysExt.FindChildRecursive(upButton.transform,"CoinImage") as RectTransform;
        coinText=CoordinateSysExt.FindChildRecursive(upButton.transform,"CoinText").GetComponent<Text>();

        selectButton = CoordinateSysExt.FindChildRecursive(transform,"SelectButton").GetComponent<Button>();
        canntSelectAnim=selectButton.GetComponent<Animator>();
        selectText=selectButton.GetComponentInChildren<Text>();
        selectButton.onClick.AddListener(()=>
        {
            if(skill!=null)
            {
                // A skill with no SkillInfo counts as not owned, so the click only shakes the
                // button and leaves the grooves unchanged.
                int count=skillInfo!=null?skillInfo.OwnedCount:0;
                if(count==0) {canntSelectAnim.Play("ButtonShake",0,0); return;}

                if(guiding)
                {
                    ViewManager.Instance.OpenWindow("EmptyBlockWindow");
                }
                uint pos=SkillManager.Instance.OnGroove(skill.SkillId,type);
                // grooveNoSkill is the value OnGroove returns when the skill is not in a slot of this type,
                // so the click adds it; otherwise it removes it from the returned slot.
                if(pos==SkillManager.grooveNoSkill)
                {
                    bool suc=SkillManager.Instance.AddSkill2Groove(skill.SkillId,type);

                    selectAction?.Invoke(skill,suc?SkillOperate.AddSkillSuccessed:SkillOperate.AddSkillFailed);
                }
                else
                {
                    SkillManager.Instance.RemoveSkillFromGroove(pos,type);
                    
                }

                // Runs after both the add and remove branches, so the next open rebuilds the menu
                // through PopUp.
                CloseWindow();
            }
        });

        // Replaces the selectText found by GetComponentInChildren above with the child named Text
        // under the select button.
        selectText=CoordinateSysExt.FindChildRecursive(selectButton.transform,"Text").GetComponent<Text>();

        shopButton=CoordinateSysExt.FindChildRecursive(transform,"ShopButton").GetComponent<Button>();

        shopText=CoordinateSysExt.FindChildRecursive(shopButton.transform,"Text").GetComponent<Text>();
        shopButton.onClick.AddListener(()=>
        {
            if(skill!=null)
            {
                CloseWindow();
                // Closes the menu first, then opens the item store, passing the skill's global id
                // that ECSIndexHelper looks up from its skill id.
                ViewManager.Instance.OpenView("Store/NewStoreView",new object[]{StorePart.ItemStore,true, Singleton<ECSIndexHelper>.Instance.GetGlobalIdBySecondId(ECSIndexes.Types.IndexType.Skill, skill.SkillId) });
            }
        });


        itemDummy=CoordinateSysExt.FindChildRecursive(transform,"SkillItemDummy");
        // Taken from the pool once per instance and kept under the dummy; PopUp only refreshes it
        // through SetParams.
        GameObject skillObj=PK2.ObjectPool.Instance.Get(PoolType.SkillItem);
        skillObj.transform.SetParent(itemDummy,false);
        skillObj.transform.localPosition=Vector3.zero;
        skillItem=skillObj.GetComponent<VC_SkillItem>();

    }

    private void OnEnable() {
        Init();
    }

    public override void OnOpen(params object[] paras)
    {
        base.OnOpen(paras);
        // paras[1] must hold a boxed GrooveType because the cast unboxes it, while the as casts on
        // paras[0] and paras[2] yield null for values of the wrong type.
        PopUp(paras[0] as Pk2Proto.Skill,(GrooveType)paras[1],paras[2] as Action<Pk2Proto.Skill,SkillOperate>);
        
    }

    private void PopUp(Pk2Proto.Skill skill,GrooveType type,Action<Pk2Proto.Skill,SkillOperate> action)
    {
        Init();


        // Jumps the shake clip to normalized time 1, its end, so a shake left over from a previous
        // open does not keep playing.
        canntSelectAnim.Play("ButtonShake",0,1);

        selectAction=action;

        shopText.text=(string)TextManager.Instance["TXT_00100"];

        // With a null skill, only the callback and shop text change; the stored skill, type and
        // controls keep their previous state.
        if(skill==null)  {
            return;}

        this.skill=skill;
        this.type=type;

        skillInfo=SkillManager.Instance.GetSkillInfo(skill.SkillId);

        skillNameText.text=(string)TextManager.Instance[skill.SkillData.Name];
        skillDescText.text=(string)TextManager.Instance[skill.SkillData.Description];


        skillItem.SetParams(skill,null,type,true);

        // Without a SkillInfo, the skill is shown as level 1 with an owned count of 0.
        int level=skillInfo==null?1:skillInfo.SkillLevel;
        int count=skillInfo!=null?skillInfo.OwnedCount:0; //持有个数

        bool needFree=false;

        // The skill counts as unlocked when its StadiumLv is at most MaxStaNum or when at least
        // one is owned. For example, StadiumLv 5 with MaxStaNum 3 and count 0 shows only the
        // not-unlocked text and hides all three buttons.
        if(skill.SkillData.StadiumLv<=DataCenter.Instance.MaxStaNum||count!=0)
        {
            upButton.gameObject.SetActive(true);

            if(level==skill.SkillData.MaxLevel)
            {
                upButton.interactable=false;

                upText.gameObject.SetActive(false);
                maxLvText.gameObject.SetActive(true);
                maxLvText.text=(string)TextManager.Instance["TXT_00126"];
                coinImageTF.gameObject.SetActive(false);

                flowLight.Disable();
            }
            else
            {
                maxLvText.gameObject.SetActive(false);
                upText.gameObject.SetActive(true);
                coinImageTF.gameObject.SetActive(true);

                // Finds the enhancement row for the current level, takes the coin price from the
                // next row and the upgrade value from the current row. If no row matches, the coin
                // and upgrade texts keep their earlier values.
                for(int i=0;i<skill.Enhancements.Count;i++)
                {
                    if(skill.Enhancements[i].SkillLevel==level)
                    {
                        int coinNum=(int)skill.Enhancements[i+1].CoinCost;

                        coinText.text=coinNum.ToString();
                        // Moves the coin icon 12.5 units left per digit so it stays beside the
                        // number. For 1500 coins, GetNumLength gives 4, which puts the icon at x =
                        // -50.
                        coinImageTF.anchoredPosition=new Vector2(-12.5f*GetNumLength(coinNum),coinImageTF.anchoredPosition.y);

                        string stringValue = skill.Enhancements[i].UpgradeValue;
                        // Values without a minus sign get a plus prefix, so 5 shows as +5 while -3
                        // stays -3.
                        if(!stringValue.Contains("-"))
                        {
                            stringValue = "+" + stringValue;
                        }
                        upText.text=(string)TextManager.Instance[skill.SkillData.UpgradeText]+stringValue;

                        if(coinNum<=DataCenter.Instance.MyPlayerMsg.BasicData.CoinCount)
                        {
                            upButton.interactable=true;
                            coinText.color=coinColor;

                            flowLight.Enable();

                        }
                        else
                        {
                            // The button stays clickable even when coins are short, because
                            // needFree makes its click open the coin store instead of upgrading.
                            upButton.interactable=true;
                            coinText.color=coinNotEnoughColor;

                            flowLight.Disable();

                            needFree=true;
                        }
                        break;
                    }
                }

            }

            if(count==0)
            {
                selectButton.gameObject.SetActive(false);
                shopButton.gameObject.SetActive(true);
            }
            else
            {
                shopButton.gameObject.SetActive(false);
                selectButton.gameObject.SetActive(true);
                // Uses the same groove test as the select click: TXT_00490 is shown when the skill
                // already sits in a slot of this type, and TXT_00489 otherwise.
                bool hasSkill=SkillManager.Instance.OnGroove(skill.SkillId,type)!=SkillManager.grooveNoSkill;

                if(hasSkill)
                {
                    selectText.text=(string)TextManager.Instance["TXT_00490"];
                }
                else
                {
                    selectText.text=(string)TextManager.Instance["TXT_00489"];
                    var pos=SkillManager.Instance.GetNoSkillPos(type);
                    // When GetNoSkillPos returns a slot other than grooveNoSkill, the equip button shakes to
                    // draw attention.
                    if(pos!=SkillManager.grooveNoSkill) canntSelectAnim.Play("ButtonShake",0,0);
                }
            }

            notUnlockText.gameObject.SetActive(false);
        }
        else
        {
            notUnlockText.gameObject.SetActive(true);
            notUnlockText.text=string.Format((string)TextManager.Instance["TXT_00460"],skill.SkillData.StadiumLv);
            shopButton.gameObject.SetActive(false);
            selectButton.gameObject.SetActive(false);
            upButton.gameObject.SetActive(false);

        }

        // Cleared on every PopUp, including refreshes driven by messages, so exactly one upgrade
        // handler is attached at a time.
        upButton.onClick.RemoveAllListeners();



        if(needFree)
        {
            upButton.onClick.AddListener(()=>
            {
                ViewManager.Instance.OpenView("Store/NewStoreView", new object[] { StorePart.GemAndCoinStore, true });

            });
        }
        else
        {
            // Checks the unlock level, current level and coins again at click time, since they can
            // change after the layout was built. The skill parameter is captured, while skillInfo
            // is read from the field when the click happens.
            upButton.onClick.AddListener(()=>{
                if(skill.SkillData.StadiumLv<=DataCenter.Instance.MaxStaNum)
                {
                    int lv=skillInfo!=null?skillInfo.SkillLevel:1;

                    for(int i=0;i<skill.Enhancements.Count;i++)
                    {
                        if(lv<skill.SkillData.MaxLevel)
                        {
                        // Upgrades only when the row for the current level is found and the next
                        // row's cost is affordable; otherwise the click does nothing.
                        if(skill.Enhancements[i].SkillLevel==lv&&skill.Enhancements[i+1].CoinCost<=DataCenter.Instance.MyPlayerMsg.BasicData.CoinCount)
                        {
                                SkillManager.Instance.UpgradeSkill(skill.SkillId);
                                CloseWindow();
                            break;
                        }
                            }
                    }
                }
            });

        }

        if(guiding)
        {
            FingerGuid.Show(selectButton.transform as RectTransform,null,FingerGuid.MyDirection.down);
        }
        // At guide level TaskGet, a prompt is shown. Confirming it spawns a particle under the
        // upgrade button, sets the guide level to None so this runs once, and points a finger
        // guide at the upgrade button.
        if(Archive.GetGuidLevel()==GuidLevel.TaskGet)
        {
            PromptBox.Show(null,(string[])TextManager.Instance["TXT_01001"],()=>
            {

                GameObject prefab = ResourceManager.Instance.Load<GameObject>("Effects/ContactPoint2");
                particle = GameObject.Instantiate(prefab);
                particle.transform.SetParent(upButton.transform);
                particle.transform.GetChilds().ForEach(s => {
                    s.localScale = Vector3.one;
                });
                particle.transform.localPosition = Vector3.zero;
                particle.GetComponent<ParticleSystem>().Play(true);


                Archive.SetGuidLevel(GuidLevel.None);
                FingerGuid.Show(upButton.GetComponent<RectTransform>(), null,
                    FingerGuid.MyDirection.up,false,()=>
                    {
                        FingerGuid.CloseBlock();
                    }
                );
            });
        }


    }

    /// <summary>
    /// Counts decimal digits by repeated division: 0 gives 1 and 1500 gives 4. A negative number
    /// counts its digits without the sign, so -25 gives 2.
    /// </summary>
    private int GetNumLength(int num)
    {
        if(num==0) return 1;
        int length=0;
        while(num!=0)
        {
            num/=10;
            length++;
        }
        return length;
    }
    

    public override void OnClose()
    {
        // Destroys the particle spawned by the TaskGet prompt. Unity's null check reports a
        // destroyed object as null, so a later close skips this call.
        if(particle!=null) GameObject.Destroy(particle);

        if(guiding)
        {
            ViewManager.Instance.CloseWindow("EmptyBlockWindow");
        }
    }

    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);
        switch (message.OpCode())
        {
            case OPCODE_GAME.MsgMyPlayerDateChanged:
                // Any change to the player's data, such as the coin count, rebuilds the layout
                // with the stored skill, type and callback, so the affordability, colours and
                // upgrade handler update.
                PopUp(skill,type,selectAction);
                break;
            default:
                break;
        }
    }
}
