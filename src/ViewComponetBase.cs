/*
 * Base for UI view components. Intial resolves the canvas and its ViewRoot and GlobalWidgetRoot
 * children into static fields shared by all components, looks up the player, opponent, goal and
 * ball entities, and marks the component initial. The pool hooks reuse this lifecycle: resuming
 * calls Intial, and releasing calls OnLeave, which sets disposed. Helpers pick the keeper or
 * shooter from IsKeeper, search the current view's subtree for components, toggle the loading
 * indicator through a dispatched message, and reorder siblings.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Pk2Proto;


public abstract class ViewComponetBase : MonoBase, IGameMessageReceiver,IRecycleable
{

	protected Player myPlayer;
	protected Player oppPlayer;
	protected Goal goal;
	/// <summary>
	/// Static, so every component shares the Canvas found by the name "Canvas". It is looked up
	/// only while null.
	/// </summary>
	protected static Canvas canvas;
	protected Ball ball;

	static RectTransform viewRoot;
	static RectTransform globalWidgetRoot;
	[System.NonSerialized]
	public bool initial = false;
	[System.NonSerialized]
	protected bool disposed = false;
	protected bool renderUpdateToggle = true;
	bool needInitial = true;

	/// <summary>
	/// 默认使用UI情况下,在RemderUpdate中调用
	/// </summary>
	public virtual bool RenderUpdateToggle
	{
		get { return renderUpdateToggle; }
		set { this.renderUpdateToggle = value; }
	}

	/// <summary>
	/// esc按键是否能退回
	/// </summary>
	public virtual bool EscKeyBack
	{
		get { return true; }
	}

	/// <summary>
	/// 设置组件的状态是否激活
	/// </summary>
	public virtual bool Actived
	{
		set
		{
			gameObject.SetActive(value);
		}
		get
		{
			return gameObject.activeSelf;
		}
	}

	/// <summary>
    /// 设置当组件设置为开启时,是否需要Initial
    /// </summary>
	public virtual bool NeedInitial
	{
		get { return needInitial; }
	}

	/// <summary>
	/// 控制loading的艺术字是否显示
	/// </summary>
	protected bool Loading
	{
		// Both branches dispatch MsgLoading with "isload" equal to the assigned value. There is no
		// getter.
		set
		{
			if (value)
			{
				ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgLoading);
				msg.Put("isload", true);
				Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
			}
			else
			{
				ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgLoading);
				msg.Put("isload", false);
				Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
			}
		}
	}

	/// <summary>
	/// 初始化组件，首次创建或从缓存池恢复时调用
	/// </summary>
	/// <param name="paras"></param>
	public virtual void Intial(params object[] paras)
	{
		if (canvas == null)
		{
			canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
		}

		if (viewRoot == null)
		{
			viewRoot = canvas.transform.Find("ViewRoot").GetComponent<RectTransform>();
		}

		if (globalWidgetRoot == null)
		{
			globalWidgetRoot = canvas.transform.Find("GlobalWidgetRoot").GetComponent<RectTransform>();
		}

		// Each entity is fetched only while its field is null, so resuming from the pool keeps the
		// earlier references.
		if (myPlayer == null)
			myPlayer = EntityManager.Instance.GetEntity(Etype.MyPlayer) as Player;
		if (oppPlayer == null)
			oppPlayer = EntityManager.Instance.GetEntity(Etype.OppPlayer) as Player;
		if (goal == null)
			goal = EntityManager.Instance.GetEntity(Etype.Goal) as Goal;
		if (ball == null)
			ball = EntityManager.Instance.GetEntity(Etype.Ball) as Ball;
		initial = true;
	}


	/// <summary>
	/// 获得守门员Player
	/// </summary>
	/// <returns></returns>
	protected Player GetKeeper()
	{
		// The keeper and shooter are always opposite players, chosen by myPlayer.IsKeeper.
		// myPlayer must already be set by Intial.
		if (myPlayer.IsKeeper)
		{
			return myPlayer;
		}
		else
		{
			return oppPlayer;
		}
	}

	/// <summary>
	/// 获得射手Player
	/// </summary>
	/// <returns></returns>
	protected Player GetShooter()
	{
		if (myPlayer.IsKeeper)
		{
			return oppPlayer;
		}
		else
		{
			return myPlayer;
		}
	}





	public virtual void OnFixedUpdate()
	{
		base.OnFixedUpdate();

	}

	protected bool IsOnUI
	{
		set;
		get;
	}

	public virtual void OnRenderUpdate()
	{

	}

	/// <summary>
	/// 本组件想接受消息的接口
	/// </summary>
	/// <param name="message"></param>
	public virtual void ReciveMessage(IMessage message)
	{

	}

	/// <summary>
	/// 该事件在从当前UI返回上一个UI时执行
	/// </summary>
	public virtual void OnLeave()
	{
		disposed = true;
	}

	/// <summary>
	/// 当场景退出去当前场景时被调用
	/// </summary>
	public virtual void OnBack(params object[] paras)
	{

	}


	/// <summary>
	/// 获取指定类型UI的第一个实例对象
	/// </summary>
	protected T GetComponetInView<T>()
	{
		// Finds the current view by the name ViewManager reports, then searches its children
		// including inactive ones.
		var view = viewRoot.FindChildRecursive(Singleton<ViewManager>.Instance.CurrentViewName);

		return view.GetComponentInChildren<T>(true);
	}


	/// <summary>
	/// 获取指定类型UI的所有实例对象
	/// </summary>
	/// <typeparam name="T"></typeparam>
	/// <returns></returns>
	protected T[] GetComponetsInView<T>()
	{
		var view = viewRoot.FindChildRecursive(Singleton<ViewManager>.Instance.CurrentViewName);

		return view.GetComponentsInChildren<T>(true);
	}
	/// <summary>
	/// 显示到顶层
	/// </summary>
	public void BringToFront()
	{
		transform.SetAsLastSibling();
	}

	/// <summary>
	/// 显示到底层
	/// </summary>
	public void BringToBack()
	{
		transform.SetAsFirstSibling();
	}
	public void DestroySelf()
	{
		Singleton<ViewManager>.Instance.DestroyViewComponet(this);
	}


	/// <summary>
	/// 是否点击到UI模型
	/// </summary>
	/// <returns></returns>
	protected bool IsPointerOverUIObject()
	{
		// Checks only the first touch. With no touches it returns false. A raycast hit on any UI
		// object, including this one, counts.
		UnityEngine.EventSystems.PointerEventData eventData = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
		if (Input.touchCount > 0)
		{
			Vector3 mousePos = Input.GetTouch(0).position;
			eventData.position = new Vector2(mousePos.x, mousePos.y);

			List<UnityEngine.EventSystems.RaycastResult> results = new List<UnityEngine.EventSystems.RaycastResult>();
			UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventData, results);
			return results.Count > 0;
		}
		return false;
	}

	/// <summary>
	/// Release runs OnLeave, so subclass cleanup happens both on leave and on return to the pool.
	/// </summary>
	public virtual void OnReleaseToPool()
	{
		this.OnLeave();
	}

	/// <summary>
	/// Pool arguments go to Intial, just as on first creation.
	/// </summary>
	public virtual void OnResumeFromPool(params object[] para)
	{
		this.Intial(para);
	}
}
