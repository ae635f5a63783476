/*
 * Handles clicks on the ordinary lottery button in the lottery scene. Each frame while clicking is
 * allowed, a left mouse press casts a ray from the lottery camera, and a hit on the object named
 * "buttan" plays the click animation and sound before one of three paths is chosen. A positive
 * free-lottery count goes through a rewarded video. More than 100 chips, or another free draw,
 * spends the draw at once. Otherwise the shortage tip window opens. Both spending paths lock the
 * button, stop the lottery view from closing, send a LoteryMsg, start the turntable and dispatch a
 * hide message, and Reset lifts both locks.
 */
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;

public class OrdinaryButtonScript : MonoBase, IGameMessageReceiver
{
    private TurntableController myTurntableController;

    private Win_LotteryTip lackLotteryTipScript;

    private Animator ClickAnim;

    private bool canClick = true;

    public void Start()
    {
        // Start needs a GameObject tagged "Turntable" that has a TurntableController, and a child
        // named "ClickAnim"; the tip window is created once here and stays hidden until a shortage
        // or a video callback shows it.
        myTurntableController = GameObject.FindGameObjectWithTag("Turntable").GetComponent<TurntableController>();
        ClickAnim = transform.Find("ClickAnim").GetComponent<Animator>();
        GameObject lackLotteryTip = ResourceManager.Instance.Load<GameObject>("UIPrefab/Window/Lottery/LotteryTipWin");
        GameObject goo = GameObject.Instantiate(lackLotteryTip);
        lackLotteryTipScript = goo.GetComponent<Win_LotteryTip>();
        lackLotteryTipScript.gameObject.SetActive(false);
    }

    public bool CanClick
    {
        get { return canClick; }
    }

    public void Reset()
    {
        // This is the only place canClick goes back to true after a draw; until Reset runs, Update
        // ignores every click.
        canClick = true;
        LotteryManager.Instance.ViewCanClose = true;
    }

    public void ReciveMessage(IMessage message)
    {
        var opCode = message.OpCode();
        if (opCode == OPCODE_GAME.OpLoteryMsg)
        {
        }
    }

    public void Update()
    {
        if (!canClick)
            return;

        if (Input.GetMouseButtonDown(0))//是否按下了鼠标左键
        {
            // Clicks are ignored while the lottery camera is inactive, so no ray is cast from a
            // hidden view.
            if (!CameraManager.Instance.LotteryCamera.isActiveAndEnabled)
            {
                return;
            }
            Ray ray = CameraManager.Instance.LotteryCamera.ScreenPointToRay(Input.mousePosition); //根据摄像机的主点坐标生成射线
            Debug.DrawLine(CameraManager.Instance.LotteryCamera.transform.position, CameraManager.Instance.LotteryCamera.transform.position + ray.direction);
            RaycastHit hit;
            bool isCollider = Physics.Raycast(ray, out hit);
            if (isCollider)
            {
                if (hit.collider.gameObject.name == "buttan")
                {
                    ClickAnim.Play("modle_click", 0, 0);

                    Singleton<SoundsManger>.Instance.Play(SoundID.lottery_click, false, false);
                    // The free draw is checked first and is not cleared here; only the video
                    // success callback sets it to zero.
                    if (LotteryManager.Instance.canFreeLottery > 0)
                    {
                        Effects.Instance.Play(EffectID.Effect_Lottery_Button, new Vector3(0.23f, 3.15f, 4.44f), 1.0f, default(Quaternion), false);
                        WatchVideo();
                    }
                    else if (LotteryManager.Instance.chipCount > 100 || LotteryManager.Instance.otherFreeLottery > 0)
                    {
                        // Example: chipCount 150 with otherFreeLottery 0 takes this branch and
                        // zeroes canFreeLottery. A chipCount of exactly 100 fails the strict test
                        // and falls through to the tip window.
                        Effects.Instance.Play(EffectID.Effect_Lottery_Button, new Vector3(0.23f, 3.15f, 4.44f), 1.0f, default(Quaternion), false);
                        if (LotteryManager.Instance.otherFreeLottery > 0)
                        {
                            LotteryManager.Instance.otherFreeLottery = 0;
                        }
                        else
                        {
                            LotteryManager.Instance.canFreeLottery = 0;
                        }
                        // These two flags stay set until Reset, so repeated clicks during the spin
                        // do nothing.
                        canClick = false;
                        LotteryManager.Instance.ViewCanClose = false;
                        LoteryMsg msg = new LoteryMsg();
                        msg.LoteryType = LoteryType.OridinaryLotery;
                        Singleton<Game>.Instance.SendExternalMsg(msg);
                        Effects.Instance.Play(EffectID.Effect_Lottery_Spark, Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.Dummy_OrdinarySparkPos, null).position, 1.0f,
                            Quaternion.Euler(0f, 0f, 180f), true);
                        myTurntableController.BeginRotateOrdinaryTurntable();
                        ClientInnerMsg cMsg = new ClientInnerMsg(OPCODE_GAME.MsgLotteryButtonState);
                        cMsg.Put("isHide", true);
                        Singleton<MessageDispatcher>.Instance.DispatchMessage(cMsg);
                    }
                    else
                    {
                        // Reached with no free draw, at most 100 chips and no other free draw.
                        lackLotteryTipScript.gameObject.SetActive(true);
                        lackLotteryTipScript.SetParams(LotteryType.Ordinary, null);
                    }
                }
            }
        }
    }

    private void WatchVideo()
    {
        // The first callback repeats the chip path, but takes the spark's rotation from the dummy
        // transform instead of a fixed 180 degree roll.
        Singleton<AdsManager>.Instance.WatchVideo(delegate
        {
            LotteryManager.Instance.canFreeLottery = 0;
            canClick = false;
            LotteryManager.Instance.ViewCanClose = false;
            LoteryMsg msg = new LoteryMsg();
            msg.LoteryType = LoteryType.OridinaryLotery;
            Singleton<Game>.Instance.SendExternalMsg(msg);
            myTurntableController.BeginRotateOrdinaryTurntable();
            Effects.Instance.Play(EffectID.Effect_Lottery_Spark, Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.Dummy_OrdinarySparkPos, null).position, 1.0f,
                Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.Dummy_OrdinarySparkPos, null).rotation, true);
            ClientInnerMsg cMsg = new ClientInnerMsg(OPCODE_GAME.MsgLotteryButtonState);
            cMsg.Put("isHide", true);
            Singleton<MessageDispatcher>.Instance.DispatchMessage(cMsg);
        }, delegate
        {
            lackLotteryTipScript.gameObject.SetActive(true);
            lackLotteryTipScript.WatchVideoTip((string)Singleton<TextManager>.Instance["TXT_00682"]);
            // Restoring the count to 1 leaves the free draw unspent, so the next click offers the
            // video again.
            LotteryManager.Instance.canFreeLottery = 1;
        }, delegate
        {
            lackLotteryTipScript.gameObject.SetActive(true);
            lackLotteryTipScript.WatchVideoTip((string)Singleton<TextManager>.Instance["TXT_01023"]);
            LotteryManager.Instance.canFreeLottery = 1;
        }, 10000L);
    }
}
