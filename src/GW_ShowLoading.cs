/*
 * Drives the loading overlay. OnEnable resets time scale and cameras and picks which images to
 * show from the current view and game type. Intial caches the background, spinner and progress
 * slider, and seeds the slider from LoadProgress. ReciveMessage shows or hides the overlay on a
 * MsgLoading message and sets IsLoading. Each render update then spins the spinner, keeps the
 * overlay on top, and creeps the slider toward 0.9, or hides the widget once IsLoading is false.
 */
using UnityEngine;
using UnityEngine.UI;

public class GW_ShowLoading : WidgetBase
{
    private Transform bgImage;
    private Image loadImage { get; set; }
    public Slider slider;
    public Transform parentTrans;

    public GW_ShowLoading() { }

    public bool IsLoading { get; set; }

    public void OnEnable()
    {
        // Time scale is forced back to 1 so the overlay's time-based animation runs even if
        // gameplay was paused.
        Time.timeScale = 1;
        CameraManager.Instance.SwitchCamera(CameraManager.CameraType.UICamera);
        // The mask 1 << 5 renders only layer 5, Unity's built-in UI layer.
        CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera).cullingMask = (1 << 5);
        if (Singleton<ViewManager>.Instance.CurrentViewID == "Load/LoadView")
        {
            if (bgImage != null)
            {
                bgImage.gameObject.SetActive(false);
            }
        }
        else if (Singleton<ViewManager>.Instance.CurrentViewID == "League/RankingView1")
        {
            CameraManager.Instance.SwitchCamera(CameraManager.CameraType.Back3DCamera);
        }
        else if (Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_GUID)
        {
            // In the guide game type the background is shown but the spinner is hidden.
            bgImage.gameObject.SetActive(true);
            loadImage.gameObject.SetActive(false);
        }
        else
        {
            if (bgImage != null)
            {
                bgImage.gameObject.SetActive(true);
            }
            loadImage.gameObject.SetActive(true);
            if (slider != null)
            {
                slider.value = 0f;
            }
        }
    }

    public override void Intial(params object[] paras)
    {
        base.Intial();
        parentTrans = transform.parent;
        bgImage = this.transform.FindChildRecursive("BgImage");
        if (Singleton<ViewManager>.Instance.CurrentViewID == "Load/LoadView")
        {
            bgImage.gameObject.SetActive(false);
        }
        loadImage = this.transform.FindChildRecursive("CircleImage").GetComponent<Image>();
        slider = this.transform.FindChildRecursive("MySlider").GetComponent<Slider>();
        // Starting from the real normalized progress keeps the bar from jumping back to zero when
        // the widget is created mid-load.
        slider.value = Singleton<LoadProgress>.Instance.GetNormalizedProgress();
    }

    public override void OnRenderUpdate()
    {
        if (IsLoading)
        {
            loadImage.transform.Rotate(Vector3.forward, -10);

            parentTrans.SetAsLastSibling();
        }
        else if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
        // The bar advances by frame time whether loading or not, and is held at 0.9 so it never
        // shows full. With value 0.85 and a 0.1 s frame it reaches 0.95 and is set back to 0.9.
        slider.value += Time.deltaTime;
        if (slider.value > 0.9f)
        {
            slider.value = 0.9f;
        }
    }

    public override void ReciveMessage(Google.Protobuf.IMessage message)
    {
        OPCODE_GAME opcode = message.OpCode();

        switch (opcode)
        {
            case OPCODE_GAME.MsgLoading:
                {
                    Pk2Proto.ClientInnerMsg clientInnerMsg = message as Pk2Proto.ClientInnerMsg;
                    // The "isload" flag drives both visibility and IsLoading, which OnRenderUpdate
                    // reads on later frames.
                    bool isloading = clientInnerMsg.Get<bool>("isload");
                    if (isloading)
                    {
                        this.gameObject.SetActive(true);
                        this.transform.SetAsLastSibling();
                    }
                    else
                    {
                        this.gameObject.SetActive(false);
                    }
                    IsLoading = isloading;
                }
                break;
        }
    }
}
