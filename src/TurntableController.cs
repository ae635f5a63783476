/*
 * Drives two prize wheels, an ordinary one and a gem one, that sit on a shared parent, along with
 * 15 lamps around the gem wheel and a reward popup. InitalLottery caches the child objects once
 * and then fills each slot's text and icon from LotteryManager data. A BeginRotate call starts a
 * free spin in Update. The server's LoteryMsg is handled one second after it arrives and sets the
 * target angle. Update then slows the wheel and hands it to a stop coroutine, which overshoots,
 * settles, shows the result and re-enables the buttons. Both wheels share speed, islast, the
 * timeout timer and the pending reward fields.
 */
using System.Collections;
using Pk2Proto;
using UnityEngine;
using UnityEngine.UI;

public class TurntableController : MonoBase, IGameMessageReceiver
{
    public enum GemReward
    {
        number_yellow_1, Chest, number_yellow_2, diamonds, clothes_yellow_1, number_blue, number_yellow_3, clothes_yellow_2
        // 1) 黄数字
        // 2) 宝箱
        // 3) 黄数字
        // 4) iDiamond
        // 5) 装备
        // 6) 蓝数字
        // 7) 黄数字
        // 8) 装备
    }

    public enum OrdinaryReward
    {
        number_yellow_7, Chest, Gold, number_yellow_4, clothes_white_8, diamonds, number_blue, clothes_white_3
        // 1) 黄数字
        // 2) 宝箱
        // 3) iMoney
        // 4) 黄数字
        // 5) 装备
        // 6) iDiamond
        // 7) 蓝数字
        // 8) 装备
    }

    private GameObject light_1;
    private GameObject light_2;
    private GameObject light_3;
    private GameObject light_4;
    private GameObject light_5;
    private GameObject light_6;
    private GameObject light_7;
    private GameObject light_8;
    private GameObject light_9;
    private GameObject light_10;
    private GameObject light_11;
    private GameObject light_12;
    private GameObject light_13;
    private GameObject light_14;
    private GameObject light_15;

    /// <summary>
    /// Filled in Initail from GemTurntable/light01 to light15. Even indexes act as the yellow group
    /// and odd indexes as the pink group.
    /// </summary>
    private GameObject[] lightObjects = new GameObject[15];
    /// <summary>
    /// Used as the Slerp fraction per frame in RotateTransform, not as degrees. At 0.05, each frame
    /// covers 5% of the angle that remains.
    /// </summary>
    public float LotterySpeed = 0.05f;

    private Transform parentTransform;
    private Quaternion parentQuaternionTaget;

    private Transform OrdinaryTurntable;
    private Quaternion ordinaryQuaternionTaget;
    public float OrdinaryTurntableSpeed = 3f;

    private Transform GemTurntable;
    private Quaternion gemQuaternionTaget;
    public float GemTurntableSpeed = 3f;


    //旋转时
    private bool IsRotating = false;

    //激活的物品
    OrdinaryReward currentOrdinaryReward;
    GemReward currentGemReward;
    /// <summary>
    /// Pending reward from the last server reply. The end coroutines treat -1 and 0 as nothing to
    /// show, and clear them back to these values after showing a reward.
    /// </summary>
    int WorldID = -1;
    int Count = 0;
    private OrdinaryButtonScript OrdinaryLotteryButton;
    private GemButtonScript GemLotteryButton;

    private LotteryRewardView myLotteryRewardView;
    private bool isInited = false;

    #region Text

    /// <summary>
    /// Indexed by slot number minus one, so child "1" under Dummy009 is index 0.
    /// </summary>
    private UnityEngine.UI.Text[] ordinary_Text = new UnityEngine.UI.Text[8];
    private UnityEngine.UI.Text[] Gem_Text = new UnityEngine.UI.Text[8];
    #endregion

    #region Icon

    private SpriteRenderer[] ordinary_sprite = new SpriteRenderer[8];
    private SpriteRenderer[] gem_sprite = new SpriteRenderer[8];
    /// <summary>
    /// Sprite paths loaded through ResourceManager. Several item types in SetSpriteIcon share one
    /// path, such as both coin packs using Gold.
    /// </summary>
    private const string win_chest_icon_path = "UI/Roulette/win_chest";
    private const string small_face_chest_icon_path = "UI/Roulette/small_face_chest";
    private const string face_chest_icon_path = "UI/Roulette/case_red";
    private const string green_number_icon_path = "UI/Roulette/number_green";
    private const string blue_number_icon_path = "UI/Roulette/number_blue";
    private const string jersey_country_icon_path = "UI/Roulette/clothes_white";
    private const string jersey_club_icon_path = "UI/Roulette/clothes_yellow";
    private const string diamond_pack_icon_path = "UI/Roulette/Diamonds";
    private const string coin_pack_icon_path = "UI/Roulette/Gold";
    #endregion

    /// <summary>
    /// Handles kept so LightControler can stop the running lamp pattern before it starts another.
    /// </summary>
    private Coroutine enterEnumerator;
    private Coroutine LotteryEnumerator;
    /// <summary>
    /// Delay between lamps in the LotteryLight sweep. With 15 lamps, the sweep takes 15 × 0.1 = 1.5
    /// s.
    /// </summary>
    float timeLightSwitch = 0.1f;

    /// <summary>
    /// One-time lookup of every child the controller touches, so later methods depend on it having
    /// run. It ends by deactivating the whole object, which stays hidden until a caller activates
    /// it.
    /// </summary>
    private void Initail()
    {
        parentTransform = transform;
        OrdinaryTurntable = transform.Find("OrdinaryTurntable/Dummy009");
        GemTurntable = transform.Find("GemTurntable/Dummy009");

        // The reward popup lives on its own instantiated canvas, not under this transform, and
        // starts hidden.
        GameObject canvasPrefab = ResourceManager.Instance.Load<GameObject>("UIPrefab/Window/Lottery/LotteryCanvas");
        GameObject canvasObject = Instantiate<GameObject>(canvasPrefab);
        myLotteryRewardView = canvasObject.GetComponent<LotteryRewardView>();
        myLotteryRewardView.gameObject.SetActive(false);

        OrdinaryLotteryButton = transform.Find("OrdinaryTurntable/buttan").GetComponent<OrdinaryButtonScript>();
        GemLotteryButton = transform.Find("GemTurntable/Button").GetComponent<GemButtonScript>();

        for (int i = 0; i < lightObjects.Length; i++)
        {
            // The "00" format pads the number, so the names are light01 to light15.
            lightObjects[i] = transform.Find("GemTurntable/light" + (i + 1).ToString("00")).gameObject;
        }
        SetAllLightActive(false);

        for (int i = 0; i < ordinary_Text.Length; i++)
        {
            ordinary_Text[i] = transform.Find("OrdinaryTurntable/Dummy009/" + (i + 1) + "/Canvas/Text").GetComponent<UnityEngine.UI.Text>();
        }

        for (int i = 0; i < Gem_Text.Length; i++)
        {
            Gem_Text[i] = transform.Find("GemTurntable/Dummy009/" + (i + 1) + "/Canvas/Text").GetComponent<UnityEngine.UI.Text>();
        }

        for (int i = 0; i < ordinary_sprite.Length; i++)
        {
            ordinary_sprite[i] = transform.Find("OrdinaryTurntable/Dummy009/" + (i + 1)).GetComponent<SpriteRenderer>();
        }

        for (int i = 0; i < gem_sprite.Length; i++)
        {
            gem_sprite[i] = transform.Find("GemTurntable/Dummy009/" + (i + 1)).GetComponent<SpriteRenderer>();
        }

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Can be called repeatedly; the child lookup runs only on the first call. Without LotteryInfo,
    /// it stops after setup and leaves the slots unchanged.
    /// </summary>
    public void InitalLottery()
    {
        if (!isInited)
        {
            Initail();
            isInited = true;
        }

        if (LotteryManager.Instance.LotteryInfo == null)
        {
            return;
        }

        for (int i = 0; i < LotteryManager.Instance.LotteryInfo.OridinaryLotery.Items.Count; i++)
        {
            //更新文本
            int index = LotteryManager.Instance.LotteryInfo.OridinaryLotery.Items[i].Id - 1;
            ordinary_Text[index].text = LotteryManager.Instance.LotteryInfo.OridinaryLotery.Items[i].Count.ToString();

            //更新Icon
            SetSpriteIcon(ordinary_sprite[index], LotteryManager.Instance.LotteryInfo.OridinaryLotery.Items[i].ItemType, LotteryManager.Instance.LotteryInfo.OridinaryLotery.Items[i].GlobalId);
        }

        for (int i = 0; i < LotteryManager.Instance.LotteryInfo.GemLotery.Items.Count; i++)
        {
            //更新文本
            int index = LotteryManager.Instance.LotteryInfo.GemLotery.Items[i].Id - 16;
            Gem_Text[index].text = LotteryManager.Instance.LotteryInfo.GemLotery.Items[i].Count.ToString();
            
            //更新Icon
            SetSpriteIcon(gem_sprite[index],LotteryManager.Instance.LotteryInfo.GemLotery.Items[i].ItemType, LotteryManager.Instance.LotteryInfo.GemLotery.Items[i].GlobalId);
        }
    }

    /// <summary>
    /// Picks a sprite by item type string and assigns it to the renderer. An unmatched type leaves
    /// res null, so the renderer's sprite is cleared.
    /// </summary>
    private void SetSpriteIcon(SpriteRenderer sprite, string type, int itemID=0)
    {
        Sprite res = null;
        switch (type)
        {
            case "win_chest":
                res = ResourceManager.Instance.Load<Sprite>(win_chest_icon_path);
                break;
            case "green_number":
                res = ResourceManager.Instance.Load<Sprite>(green_number_icon_path);
                break;
            case "jersey_country":
                res = ResourceManager.Instance.Load<Sprite>(jersey_country_icon_path);
                break;
            //道具
            case "item":
                // For items, the item id is mapped through ECSIndexHelper's second index to a
                // skill, and the skill's own icon path is loaded.
                Skill skill = Singleton<SkillManager>.Instance.GetSkillById(Singleton<ECSIndexHelper>.Instance.GetSecondIndex((uint)itemID));
                res = ResourceManager.Instance.Load<Sprite>(skill.getIconPath());

                break;
            case "small_diamond_pack_1":
                res = ResourceManager.Instance.Load<Sprite>(diamond_pack_icon_path);
                break;
            case "small_coin_pack":
                res = ResourceManager.Instance.Load<Sprite>(coin_pack_icon_path);
                break;
            case "small_face_chest":
                res = ResourceManager.Instance.Load<Sprite>(small_face_chest_icon_path);
                break;
            case "big_diamond_pack":
                res = ResourceManager.Instance.Load<Sprite>(diamond_pack_icon_path);
                break;
            case "blue_number":
                res = ResourceManager.Instance.Load<Sprite>(blue_number_icon_path);
                break;
            case "jersey_club":
                res = ResourceManager.Instance.Load<Sprite>(jersey_club_icon_path);
                break;
            case "big_coin_pack":
                res = ResourceManager.Instance.Load<Sprite>(coin_pack_icon_path);
                break;
            case "small_diamond_pack_2":
                res = ResourceManager.Instance.Load<Sprite>(diamond_pack_icon_path);
                break;
            case "face_chest":
                res = ResourceManager.Instance.Load<Sprite>(face_chest_icon_path);
                break;
        }

        if (sprite != null)
        {
            sprite.sprite = res;
        }
    }


    /// <summary>
    /// True only when both wheel buttons report CanClick.
    /// </summary>
    public bool GetIsCanClose()
    {
        return this.OrdinaryLotteryButton.CanClick && this.GemLotteryButton.CanClick;
    }


    /// <summary>
    /// Stops whichever lamp coroutine is running first, so only one pattern drives the lamps. Enter
    /// starts only while the object is active, since Unity cannot start a coroutine on an inactive
    /// object.
    /// </summary>
    public void LightControler(LightState state)
    {
        if (enterEnumerator != null)
        {
            StopCoroutine(enterEnumerator);
        }

        if (LotteryEnumerator != null)
        {
            StopCoroutine(LotteryEnumerator);
        }

        switch (state)
        {
            case LightState.Switch:

                SetAllLightActive(false);
                break;
            case LightState.Enter:

                if (isActiveAndEnabled)
                {
                    enterEnumerator = StartCoroutine(EnterGemLotteryLight());
                }
                break;

            case LightState.BeginLottery:
                LotteryEnumerator = StartCoroutine(LotteryLight());
                break;

            case LightState.EndLottery:

                SetAllLightActive(true);
                break;
        }
    }

    /// <summary>
    /// Flashes every lamp for 0.1 s, then lights them one by one every timeLightSwitch. After that
    /// it alternates the pink and yellow groups every 0.2 s. The inner loop never exits, so the
    /// sweep plays once per start, and the pattern runs until LightControler stops it.
    /// </summary>
    public IEnumerator LotteryLight()
    {
        SetAllLightActive(true);
        yield return new WaitForSeconds(0.1f);
        SetAllLightActive(false);

        while (true)
        {
            
                for (int i = 0; i < lightObjects.Length; i++)
                {
                    lightObjects[i].SetActive(true);
                    yield return new WaitForSeconds(timeLightSwitch);
                }
            
           
                while (true)
                {
                    SetPinkLightActive(true);
                    SetYellowLightActive(false);
                yield return new WaitForSeconds(0.2f);
                    
                    SetPinkLightActive(false);
                    SetYellowLightActive(true);
                    yield return new WaitForSeconds(0.2f);
            }
            
        }
    }


    /// <summary>
    /// Idle pattern: the pink and yellow groups swap once per second until the coroutine is
    /// stopped.
    /// </summary>
    IEnumerator EnterGemLotteryLight()
    {
        while (true)
        {
            SetPinkLightActive(true);
            SetYellowLightActive(false);
            yield return new WaitForSeconds(1);

            SetPinkLightActive(false);
            SetYellowLightActive(true);
            yield return new WaitForSeconds(1);
        }
    }


    private void SetAllLightActive(bool active)
    {
        for (int i = 0; i < lightObjects.Length; i++)
        {
            lightObjects[i].SetActive(active);
        }
    }

    /// <summary>
    /// Odd indexes 1, 3 … 13, seven lamps.
    /// </summary>
    private void SetPinkLightActive(bool active)
    {
        for (int i = 1; i < lightObjects.Length; i += 2)
        {
            lightObjects[i].SetActive(active);
        }
    }

    /// <summary>
    /// Even indexes 0, 2 … 14, eight lamps.
    /// </summary>
    private void SetYellowLightActive(bool active)
    {
        for (int i = 0; i < lightObjects.Length; i += 2)
        {
            lightObjects[i].SetActive(active);
        }
    }

    /// <summary>
    /// Snaps the parent and both wheels without animation and resets only the ordinary button.
    /// Daimond faces the gem wheel at -30° and starts the idle lamps.
    /// </summary>
    public void Reset(LotteryType lotteryType)
    {

        // Default facing. It stays at -90° for any lottery type that the switch below doesn't
        // match.
        parentTransform.rotation = Quaternion.Euler(0, -90, 0);
        switch (lotteryType)
        {
            case LotteryType.Daimond:
                parentQuaternionTaget = Quaternion.Euler(0, -30, 0);
                parentTransform.rotation = parentQuaternionTaget;
                LightControler(LightState.Enter);
                break;

            case LotteryType.Ordinary:
                parentQuaternionTaget = Quaternion.Euler(0, -90, 0);
                parentTransform.rotation = parentQuaternionTaget;
                break;
        }


        OrdinaryTurntable.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        GemTurntable.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        OrdinaryLotteryButton.Reset();
    }

    public void RoundReset()
    {
        OrdinaryLotteryButton.Reset();
        GemLotteryButton.Reset();
    }

    /// <summary>
    /// Returns false and does nothing while IsRotating is set. Otherwise it clears the lamps and
    /// starts an animated turn of the parent. mAction runs only after the turn arrives. An
    /// unmatched type still returns true without turning.
    /// </summary>
    public bool SwithLotteryType(LotteryType lotteryType, System.Action mAction = null)
    {
        if (IsRotating)
        {
            return false;
        }
        LightControler(LightState.Switch);
        switch (lotteryType)
        {
            case LotteryType.Daimond:
                SetAllLightActive(false);
                parentQuaternionTaget = Quaternion.Euler(0, -30, 0);
                StartCoroutine(RotateTransform(parentTransform, parentQuaternionTaget, LotterySpeed, mAction));
                break;

            case LotteryType.Ordinary:
                SetAllLightActive(false);
                parentQuaternionTaget = Quaternion.Euler(0, -90, 0);
                StartCoroutine(RotateTransform(parentTransform, parentQuaternionTaget, LotterySpeed, mAction));
                break;
        }
        return true;
    }


    /// <summary>
    /// Runs in two phases. The Slerp phase moves a fixed fraction per frame until the rotation is
    /// within 5°; then RotateTowards steps 0.3° per frame until it is within 0.1°; then it snaps to
    /// the target. For the 60° turn between -90 and -30 at 0.05, the first phase takes about 49
    /// frames and the second about 17.
    /// </summary>
    IEnumerator RotateTransform(Transform RTransform, Quaternion tagetQuaternion, float speed, System.Action mAction = null)
    {
        IsRotating = true;

        while (Quaternion.Angle(RTransform.rotation, tagetQuaternion) > 5)
        {
            RTransform.rotation = Quaternion.Slerp(RTransform.rotation, tagetQuaternion, speed);
            yield return new WaitForEndOfFrame();
        }

        while (Quaternion.Angle(RTransform.rotation, tagetQuaternion) > 0.1)
        {
            RTransform.rotation = Quaternion.RotateTowards(RTransform.rotation, tagetQuaternion, 0.3f);
            yield return new WaitForEndOfFrame();
        }



        RTransform.rotation = tagetQuaternion;
        IsRotating = false;

        if (mAction != null)
        {
            mAction();
        }

    }

    /// <summary>
    /// Free-spin time and its limit in seconds. Past k_time_out without a reply, Update marks the
    /// round as timed out.
    /// </summary>
    float _rotateTime;
    const float k_time_out = 5;
    bool _isTimeOut;

    /// <summary>
    /// Starts the ordinary free spin at 900°/s, which Update applies each frame, and restarts the
    /// timeout clock.
    /// </summary>
    public void BeginRotateOrdinaryTurntable()
    {
        speed = 900;
        isBeginOrdinaryRotate = true;
        _rotateTime = 0;
        _isTimeOut = false;
        Singleton<SoundsManger>.Instance.Play(SoundID.lottery_end, false, false);
    }

    public void BeginRotateGemTurntable()
    {
        isBeginGemRotate = true;
        speed = 900;
        _rotateTime = 0;
        _isTimeOut = false;
        Singleton<SoundsManger>.Instance.Play(SoundID.lottery_end, false, false);
    }




    /// <summary>
    /// Turns at a constant 50°/s about Vector3.back until within 1°, then snaps to the target and
    /// runs mAction.
    /// </summary>
    IEnumerator EndRotateTransform(Transform RTransform, Quaternion tagetQuaternion, float speed, System.Action mAction = null)
    {
        IsRotating = true;

        while (Quaternion.Angle(RTransform.rotation, tagetQuaternion) > 1)
        {
            RTransform.Rotate(Vector3.back, 50 * Time.deltaTime);
            yield return new WaitForEndOfFrame();
        }

        RTransform.rotation = tagetQuaternion;
        IsRotating = false;

        if (mAction != null)
        {
            mAction();
        }

    }

    /// <summary>
    /// Only OpLoteryMsg is handled. It is deferred by a coroutine so the wheel keeps spinning for
    /// one more second before it starts to slow.
    /// </summary>
    public void ReciveMessage(Google.Protobuf.IMessage message)
    {
        switch ((OPCODE_GAME)message.OpCode())
        {
            case OPCODE_GAME.OpLoteryMsg:
                StartCoroutine(MessageWaitForSeconds(message));
                break;
        }

    }

    // 等待一秒再收到立刻转动返回信息
    IEnumerator MessageWaitForSeconds(Google.Protobuf.IMessage message)
    {
        yield return new WaitForSeconds(1);
        RewardLotteryHandler(message);
    }
    /// <summary>
    /// LoteryType 0 drives the ordinary wheel and any other value drives the gem wheel. A reply is
    /// dropped if its wheel is not free-spinning and either has no target or is already stopping. A
    /// reply after a timeout, with the target at 1 and islast false, is still taken: it replaces
    /// the target and clears _isTimeOut.
    /// </summary>
    private void RewardLotteryHandler(Google.Protobuf.IMessage message)
    {

        LoteryMsg msg = message as LoteryMsg;
        if ((int)msg.LoteryType == 0)
        {

            int Id = msg.Id;
            if (!isBeginOrdinaryRotate && (desAngle == -1 || islast))
            {
                return;
            }
            isBeginOrdinaryRotate = false;
            _isTimeOut = false;
            WorldID = Id;
            Count = msg.Count;

            int ShowID = msg.ShowID;
            // Slot n sits at 45° × (n - 1); for example, ShowID 3 gives 90°.
            desAngle = 45 * (ShowID - 1);
            Pk2Proto.ECSIndexes.Types.secondIndex secondIndex = Singleton<ECSIndexHelper>.Instance.GetSecondIndexInfo((uint)Id);
            if (secondIndex == null)
            {
                return;
            }
        }
        else
        {
            int Id = msg.Id;
            if (!isBeginGemRotate && (gemDesAngle == -1 || islast))
            {
                return;
            }
            isBeginGemRotate = false;
            _isTimeOut = false;
            WorldID = Id;
            Count = msg.Count;

            int ShowID = msg.ShowID;
            // Gem ShowIDs start at 16, so ShowID 18 gives 45 × 2 = 90°.
            gemDesAngle = 45 * (ShowID - 16);

            Pk2Proto.ECSIndexes.Types.secondIndex secondIndex = Singleton<ECSIndexHelper>.Instance.GetSecondIndexInfo((uint)Id);
            if (secondIndex == null)
            {
                return;
            }

           
        }

    }



    /// <summary>
    /// Slerps to 10° beyond the target, then hands over to the settle coroutine, which swings back
    /// onto the target. des is built before desAngle is adjusted below.
    /// </summary>
    IEnumerator StopRotation(Transform rotateTransform)
    {

        Quaternion des = Quaternion.Euler(0, 0, desAngle +10);

        if (rotateTransform.rotation.eulerAngles.z > desAngle)
        {
            desAngle += 360;
            if (desAngle > 720)
            {
                desAngle -= 360;
            }
        }
        if (rotateTransform.rotation.eulerAngles.z - desAngle < 360)
        {
            desAngle += 360;
        }
        Effects.Instance.Stop(EffectID.Effect_Lottery_Spark);
        float bef = rotateTransform.rotation.z;
        while (Quaternion.Angle(rotateTransform.rotation, des) > 1)
        {

            rotateTransform.rotation = Quaternion.Slerp(rotateTransform.rotation, des, 0.1f);

            yield return null;
        }

        // StartCoroutine runs the new coroutine up to its first yield at once, so it reads
        // desAngle before the next line sets it to -1. That reset ends Update's slowdown branch,
        // and a and islast are readied for the next round.
        StartCoroutine(EndOrdinaryTurnTableRotation(rotateTransform));
        desAngle = -1;
        a = 300;
        islast = false;
        
    }

    /// <summary>
    /// Slerps 20% of the remaining angle per frame onto the target. A timed-out round resets both
    /// buttons and shows the failure view; otherwise a pending reward is shown and cleared. In
    /// every case, it dispatches MsgLotteryButtonState with isHide false.
    /// </summary>
    IEnumerator EndOrdinaryTurnTableRotation(Transform rotateTransform)
    {
        Quaternion des = Quaternion.Euler(0, 0, desAngle);

        while (Quaternion.Angle(rotateTransform.rotation, des) > 1)
        {
            rotateTransform.rotation = Quaternion.Slerp(rotateTransform.rotation, des, 0.2f);
            yield return null;
        }

        if (_isTimeOut)
        {
            RoundReset();
            myLotteryRewardView.gameObject.SetActive(true);
            myLotteryRewardView.ShowSuccessView(false);
        }
        else if (WorldID != -1 && Count > 0)
        {
            myLotteryRewardView.gameObject.SetActive(true);
            myLotteryRewardView.ShowSuccessView(true);
            myLotteryRewardView.SetParams(WorldID, Count);
            WorldID = -1;
            Count = 0;
        }
        ClientInnerMsg t1 = new ClientInnerMsg(OPCODE_GAME.MsgLotteryButtonState);
        t1.Put("isHide", false);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(t1);

    }



    /// <summary>
    /// Gem counterpart of StopRotation. It accepts 3° instead of 1° before settling, lights every
    /// lamp through EndLottery, and also clears effectStop.
    /// </summary>
    IEnumerator StopGemTurntableRotation(Transform rotateTransform)
    {

        Quaternion des = Quaternion.Euler(0, 0, gemDesAngle + 10 );
        if (rotateTransform.rotation.eulerAngles.z > gemDesAngle)
        {
            gemDesAngle += 360;
            if (gemDesAngle > 720)
            {
                gemDesAngle -= 360;
            }
        }
        if (rotateTransform.rotation.eulerAngles.z - gemDesAngle < 360)
        {
            gemDesAngle +=360;
        }
        Effects.Instance.Stop(EffectID.Effect_Lottery_Spark);
        float bef = rotateTransform.rotation.z;
        while (Quaternion.Angle(rotateTransform.rotation, des) > 3)
        {
           
            rotateTransform.rotation = Quaternion.Slerp(rotateTransform.rotation, des, 0.1f);
           
            yield return null;
        }
        
        StartCoroutine(EndGemTurntableRotation(rotateTransform));
        LightControler(LightState.EndLottery);
        gemDesAngle = -1;
        a = 300;
        islast = false;
        effectStop = false;
        
    }

    /// <summary>
    /// Same result handling as the ordinary settle, with a slower 10% Slerp per frame.
    /// </summary>
    IEnumerator EndGemTurntableRotation(Transform rotateTransform)
    {
        Quaternion des = Quaternion.Euler(0, 0, gemDesAngle);
       
        while (Quaternion.Angle(rotateTransform.rotation, des) > 1)
        {
            rotateTransform.rotation = Quaternion.Slerp(rotateTransform.rotation, des, 0.1f);
            yield return null;
        }
        if (_isTimeOut)
        {
            RoundReset();
            myLotteryRewardView.gameObject.SetActive(true);
            myLotteryRewardView.ShowSuccessView(false);
        }
        else if (WorldID != -1 && Count > 0)
        {
            myLotteryRewardView.gameObject.SetActive(true);
            myLotteryRewardView.ShowSuccessView(true);
            myLotteryRewardView.SetParams(WorldID, Count);
            WorldID = -1;
            Count = 0;
        }

        ClientInnerMsg t1 = new ClientInnerMsg(OPCODE_GAME.MsgLotteryButtonState);
        t1.Put("isHide", false);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(t1);
    }

    bool effectStop = false;
    /// <summary>
    /// Current spin in degrees per second, shared by both wheels. Update keeps it between 180 and
    /// 900 while slowing.
    /// </summary>
    public float speed;
    /// <summary>
    /// Set once a stop coroutine takes over a wheel. Update then stops turning that wheel and won't
    /// start a second stop.
    /// </summary>
    bool islast = false;
    bool isBeginOrdinaryRotate = false;
    bool isBeginGemRotate = false;
    /// <summary>
    /// -1 means no target. A timeout sets it to 1 so the wheel still slows down and stops near 1°.
    /// </summary>
    float desAngle = -1;
    float gemDesAngle = -1;

    /// <summary>
    /// For each wheel: free-spin with the timeout check, or, once a target exists, slow down and
    /// look for the stopping point.
    /// </summary>
    public void Update()
    {
        if (isBeginOrdinaryRotate)
        {
            OrdinaryTurntable.Rotate(Vector3.forward, speed * Time.deltaTime);
            _rotateTime += Time.deltaTime;
            if (_rotateTime > k_time_out)
            {
                isBeginOrdinaryRotate = false;
                _isTimeOut = true;
                desAngle = 1;
            }
        }
        else if (desAngle != -1)
        {
            if (!islast)
            {
                OrdinaryTurntable.Rotate(Vector3.forward, speed * Time.deltaTime);
                // Slows by a (300°/s²). From 900°/s, speed drops below 250 after about (900 - 250)
                // / 300 ≈ 2.2 s.
                speed -= a * Time.deltaTime;
                speed = Mathf.Clamp(speed, 180, 900);
            }

            // Once slow enough, the stop coroutine takes over when the wheel is within 45° of the
            // target. With a target of 90, any z between 45 and 135 qualifies.
            if (!islast && speed < 250)
            {


                //判断 结束位置
                if (Mathf.Abs(OrdinaryTurntable.rotation.eulerAngles.z % 360 - desAngle) < 45)
                {
                    islast = true;
                    StartCoroutine(StopRotation(OrdinaryTurntable));
                }
            }

        }

        if (isBeginGemRotate)
        {
            GemTurntable.Rotate(Vector3.forward, speed * Time.deltaTime);
            _rotateTime += Time.deltaTime;
            if (_rotateTime > k_time_out)
            {
                isBeginGemRotate = false;
                _isTimeOut = true;
                gemDesAngle = 1;
            }
        }
        else
        {
            if (gemDesAngle == -1)
            {
                // No gem target means there is nothing more to do this frame.
                return;
            }

            if (!islast)
            {
                GemTurntable.Rotate(Vector3.forward, speed * Time.deltaTime);
                speed -= a * Time.deltaTime;
                speed = Mathf.Clamp(speed, 180, 900);
            }

            if (!islast && speed < 250)
            {


                //判断 结束位置
                if (Mathf.Abs(GemTurntable.rotation.eulerAngles.z % 360 - gemDesAngle) < 45)
                {
                    islast = true;
                    StartCoroutine(StopGemTurntableRotation(GemTurntable));
                }
            }
        }

    }


    /// <summary>
    /// Slowdown rate in degrees per second squared, set back to 300 at the end of each stop.
    /// </summary>
    float a = 300;
    public float myspeed = 900;
    /// <summary>
    /// Spins the ordinary wheel at myspeed forever, until the coroutine is stopped from outside.
    /// </summary>
    public IEnumerator RotateOrdinary()
    {
        while (true)
        {
            OrdinaryTurntable.Rotate(Vector3.forward, myspeed * Time.deltaTime);
            yield return null;
        }
    }

    /// <summary>
    /// Clears both spin flags and targets so Update stops moving the wheels. Stop coroutines that
    /// have already started keep running.
    /// </summary>
    public void OnDisconect()
    {
        isBeginOrdinaryRotate = false;
        isBeginGemRotate = false;

        desAngle = -1;
        gemDesAngle = -1;
    }
}
