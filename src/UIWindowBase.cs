/*
 * Base for UI windows that the ViewManager opens and closes. OnOpen runs the subclass OnInit hook,
 * caches the main canvas once, and plays a pop-out animation unless NeedAnimation returns false.
 * Subclasses override ReciveMessage and OnClose, and CloseWindow asks the ViewManager to close
 * this window by its WindowId.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System;
using Pk2Proto;
using Google.Protobuf;

public class UIWindowBase : MonoBase,IGameMessageReceiver {


	public RectTransform WinParent {
		get;
		set;
	}

	public string WindowId {
		get;
		set;
	}

	public virtual bool EnabledBlock {
		get {
			return true;
		}
	}

	public virtual bool EscKeyBack{
		get {
			return true;
		}
	}




	/// <summary>
	/// The field is static, so it is looked up by the MainCanvas tag on the first open and reused
	/// by every window after that.
	/// </summary>
	protected static Canvas canvas;


	public static float PopOutLength = 0.401f;
	public static float ZoomInLength = 0.301f;


	public virtual bool NeedAnimation ()
	{
		return _NeedAnimation;

	}
	[Header("Window BackGround")]
	[Space(10)]
	[SerializeField]
	public  bool BlurBg = false;
	[SerializeField]
	public Texture BgTexture = null;
	[SerializeField]
	public Color BgColor = Color.white;
	[SerializeField]
	private bool _NeedAnimation = true;
	protected bool cbl = false;

	/// <summary>
	/// The property is write-only; each assignment dispatches a loading message whose isload entry
	/// carries the assigned value.
	/// </summary>
	protected bool Loading
	{
		set
		{
			if (value == true) {
				var msg = new ClientInnerMsg (OPCODE_GAME.MsgLoading);
				msg.Put ("isload", true);
				MessageDispatcher.Instance.DispatchMessage (msg);
			} else {
				var msg = new ClientInnerMsg (OPCODE_GAME.MsgLoading);
				msg.Put ("isload", false);
				MessageDispatcher.Instance.DispatchMessage (msg);
			}

		}


	}


	public virtual void OnOpen (params object[] paras)
	{
		
		OnInit ();

		if (canvas == null) {
			canvas = GameObject.FindGameObjectWithTag ("MainCanvas").GetComponent<Canvas> ();
		}
		if (NeedAnimation () == true) {
            Animator anim = GetComponent<Animator>();
            if (anim == null) {
                // An Animator is added on demand and given the shared WindowController, which must
                // contain the WindowPopOut state played next.
                anim = gameObject.AddComponent<Animator>();
                anim.runtimeAnimatorController = ResourceManager.Instance.Load<RuntimeAnimatorController>("WindowController");
            }
            anim.Play("WindowPopOut", 0, 0);
        }
	}
	public  virtual System.Action ClickAction
	{
		get
		{
			return null;
		}
	}


    private IEnumerator Block(float time)
	{

        Singleton<ViewManager>.Instance.OpenWindow("Mask", false);

		yield return new WaitForSeconds (time);

        Singleton<ViewManager>.Instance.CloseWindow ("Mask");
	}

	protected virtual void OnInit ()
	{
		
	}


	public virtual void ReciveMessage (IMessage message)
	{
	}


	public virtual void OnClose ()
	{
	}

	//主动关闭
	public void CloseWindow ()
	{
        Singleton<ViewManager>.Instance.CloseWindow (this.WindowId);

	}
}
