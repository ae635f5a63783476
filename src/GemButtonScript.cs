/*
 * Handles clicks on the gem turntable's button. Each frame, while clicks are allowed, a left mouse
 * press is raycast from the lottery camera, and a hit on an object named "Button" plays the click
 * animation and sound. With at least 10 diamonds the script locks further clicks and closing of
 * the lottery view, sends a gem lottery request, starts the spin and lights, and broadcasts that
 * the lottery buttons should hide. With fewer it shows the tip window it created in Start. Reset
 * lifts the locks once a round is over.
 */
using UnityEngine;

/// <summary>
/// 用于控制转盘中的按键
/// </summary>
public class GemButtonScript : MonoBase, IGameMessageReceiver
{
	/// <summary>
	/// Taken from the first object tagged "Turntable" in Start, so Start must have run before Reset
	/// or a successful click uses it.
	/// </summary>
	private TurntableController myTurntableController;//转盘控制器
    Win_LotteryTip lackLotteryTipScript;
    Animator ClickAnim;

    /// <summary>
    /// Cleared when a spin starts and set back to true only by Reset, so in between Update ignores
    /// every click.
    /// </summary>
    private bool canClick = true;

    public bool CanClick
    {
        get { return canClick; }
    }

    public void Start()
    {
		myTurntableController = GameObject.FindGameObjectWithTag("Turntable").GetComponent<TurntableController>();

        // The tip window is instantiated once per button and stays hidden until a click finds too
        // few diamonds.
        GameObject lackLotteryTip = ResourceManager.Instance.Load<GameObject>("UIPrefab/Window/Lottery/LotteryTipWin");
        GameObject newLackLotteryTip = GameObject.Instantiate(lackLotteryTip);
        lackLotteryTipScript = newLackLotteryTip.GetComponent<Win_LotteryTip>();
        lackLotteryTipScript.gameObject.SetActive(false);

        ClickAnim = transform.Find("ClickAnim").GetComponent<Animator>();
	}

    /// <summary>
    /// Undoes both locks set by a successful click and returns the turntable lights to the Enter
    /// state.
    /// </summary>
    public void Reset()
    {
        canClick = true;
        LotteryManager.Instance.ViewCanClose = true;

        myTurntableController.LightControler(LightState.Enter);
    }

    public void ReciveMessage(Google.Protobuf.IMessage message)
    {
        OPCODE_GAME opcode = message.OpCode();
        switch (opcode)
        {
            case OPCODE_GAME.OpLoteryMsg:
                break;
        }
    }

    public void Update()
    {
        if (!canClick)
            return;
        if (Input.GetMouseButtonDown(0))
        {
            // The ray passes through the mouse position on the lottery camera; the debug line
            // shows only in the editor's Scene view.
            Ray ray = CameraManager.Instance.LotteryCamera.ScreenPointToRay(Input.mousePosition);
            Debug.DrawLine(CameraManager.Instance.LotteryCamera.transform.position, CameraManager.Instance.LotteryCamera.transform.position + ray.direction);
            RaycastHit hitInfo;
            bool raycast = Physics.Raycast(ray, out hitInfo);
           //记录射线碰撞
            if (raycast)
            {
                // Physics.Raycast reports the nearest collider, so another collider in front of
                // the button takes the hit and nothing happens.
                if (hitInfo.collider.gameObject.name == "Button")
                {
                    ClickAnim.Play("modle_click", 0, 0);
                    SoundsManger.Instance.Play(SoundID.lottery_click);
                    // The check uses the client's cached diamond count; nothing here deducts
                    // diamonds.
                    if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond >= 10)
                    {
                        //点击按钮特效
                        Effects.Instance.Play(EffectID.Effect_Lottery_Button, new Vector3(0.23f, 3.14f, 3.7f), 1f, new Quaternion(), false);

                        // Both locks stay set until Reset, which keeps the player from starting a
                        // second spin or closing the view mid-spin.
                        canClick = false;

                        LotteryManager.Instance.ViewCanClose = false;

                        // The request is sent and the spin starts in the same frame, without
                        // waiting for a reply.
                        Pk2Proto.LoteryMsg msg = new Pk2Proto.LoteryMsg();

						msg.LoteryType = Pk2Proto.LoteryType.GemLotery;
						Game.Instance.SendExternalMsg(msg);

						myTurntableController.BeginRotateGemTurntable();

                        //点击按钮星光特效
                        Effects.Instance.Play(EffectID.Effect_Lottery_Spark, Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.Dummy_GemSparkPos).position, 1f, Quaternion.Euler(0, 0, 180), true);
                        myTurntableController.LightControler(LightState.BeginLottery);

                        // Broadcasts MsgLotteryButtonState with "isHide" set to true through the
                        // dispatcher.
                        Pk2Proto.ClientInnerMsg data = new Pk2Proto.ClientInnerMsg(OPCODE_GAME.MsgLotteryButtonState);
                        data.Put("isHide", true);
                        Singleton<MessageDispatcher>.Instance.DispatchMessage(data);
                        return;
                    }
                    else
                    {
                        lackLotteryTipScript.gameObject.SetActive(true);
                        // The callback given to the tip destroys the lottery button controller's
                        // object, but only if LotteryManager still holds one.
                        lackLotteryTipScript.SetParams(LotteryType.Daimond, delegate() { if (LotteryManager.Instance.myLotteryButtonControler != null)GameObject.Destroy(LotteryManager.Instance.myLotteryButtonControler.gameObject); });
                        return;
                    }
                }
            }
        }
    }
}
