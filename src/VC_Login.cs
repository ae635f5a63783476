/*
 * Runs the guest login. Intial records the weekday, may clear stored registration, and sends a
 * guest LoginMsg. A successful reply requests the profile, while a failure destroys this component
 * and opens registration. A profile reply stores the player data and starts a coroutine that waits
 * for the equipment and chest managers. The coroutine then announces login success, ends loading
 * and switches to the main view.
 */
using System.Collections;
using Google.Protobuf;
using Pk2Proto;
using SGF.Unity;
using UnityEngine;

public class VC_Login : ViewComponetBase
{
	public override void Intial(params object[] paras)
	{
		base.Intial();
		Singleton<DataCenter>.Instance.dayOfWeek = System.DateTime.Now.DayOfWeek;
		// The UseNewAccount config wipes stored registration so the next login starts fresh,
		// except in local test builds.
		if (GameConfigurations.Instance.GetMyConfig<bool>("UseNewAccount") && !Constants.LocalTest)
		{
			Archive.ClearRegisterInfo();
		}
		base.transform.gameObject.SetActive(true);
		CheckAccount();
	}

	/// <summary>
	/// Identifies the guest by device ID and attaches the Google Games id only when one exists.
	/// View caching is enabled unless a tutorial is running.
	/// </summary>
	private void CheckAccount()
	{
		LoginMsg loginMsg = new LoginMsg();
		loginMsg.Type = "guest";
		loginMsg.DeviceToken = Tool.GetDeviceID();
		if (GoogleGameLogin.Instance.id != null)
		{
			loginMsg.GooglegamesId = GoogleGameLogin.Instance.id;
		}
		Singleton<Game>.Instance.SendExternalMsg(loginMsg);
		if (!Singleton<Game>.Instance.IsIingTutorial)
		{
			Singleton<ViewManager>.Instance.NeedCacheView = true;
		}
	}

	public override void ReciveMessage(IMessage message)
	{
		base.ReciveMessage(message);
		switch (message.OpCode())
		{
		case OPCODE_GAME.OpLogin:
		{
			LoginMsg loginMsg = message as LoginMsg;
			Singleton<DataCenter>.Instance.MyLoginMsg = loginMsg;
			// State 0 means success; any other state is treated as a failed login.
			if ((int)loginMsg.State == 0)
			{
				if (!string.IsNullOrEmpty(loginMsg.GooglegamesId))
				{
					GoogleGameLogin.Instance.serverGPG_id = loginMsg.GooglegamesId;
				}
				if (loginMsg.IsAutoSwitchAccount)
				{
					Archive.SetGuidLevel(GuidLevel.Over);
					Archive.SetShowTask(1);
					Archive.SetShowActivity(1);
				}
				Tool.SetDeviceToken(loginMsg.DeviceToken);
				Singleton<ProfilerManager>.Instance.RequestMyProfile();
				GradingSystemManager.Instance.getGradingInfo();
			}
			else
			{
				// Registered players get the register window with "oldPlayer"; others get the
				// plain register window.
				Singleton<ViewManager>.Instance.DestroyViewComponet(this);
				if (Archive.IsRegistered())
				{
					Singleton<ViewManager>.Instance.OpenWindow("Register/Win_Register", false, "oldPlayer");
				}
				else
				{
					Singleton<ViewManager>.Instance.OpenWindow("Register/Win_Register");
				}
			}
			break;
		}
		case OPCODE_GAME.OpLoadProfile:
		{
			LoadProfileMsg loadProfileMsg = message as LoadProfileMsg;
			// A missing message or state 1 sends the player to registration instead of the main
			// view.
			if (loadProfileMsg == null || loadProfileMsg.State == 1)
			{
				Singleton<ViewManager>.Instance.OpenWindow("Register/Win_Register");
				Singleton<ViewManager>.Instance.DestroyViewComponet(this);
				break;
			}
			Player.GetMyPlayer().Profile.SetPlayerData(loadProfileMsg.BasicData, loadProfileMsg.DataMask);
			Singleton<DataCenter>.Instance.MyPlayerMsg = Player.GetMyPlayer().Profile;
			// Started on MonoHelper rather than on this component, since this component is
			// destroyed right after and Unity stops coroutines on destroyed behaviours.
			MonoHelper.StartCoroutine(SwitchToMainView());
			Singleton<ProfilerManager>.Instance.HaveGetMyProfile = true;
			Singleton<ViewManager>.Instance.DestroyViewComponet(this);
			break;
		}
		}
	}

	/// <summary>
	/// In local test mode it only ends loading and opens the shooting view. Otherwise it waits for
	/// both managers, broadcasts success, captures the player head, and pauses 0.5 s. It starts the
	/// beginner tutorial only at guide level MatchGuide when skipping is not configured.
	/// </summary>
	private IEnumerator SwitchToMainView()
	{
		if (Constants.LocalTest)
		{
			ClientInnerMsg msgloading0 = new ClientInnerMsg(OPCODE_GAME.MsgLoading);
			msgloading0.Put("isload", false);
			Singleton<MessageDispatcher>.Instance.DispatchMessage(msgloading0);
			Singleton<Game>.Instance.SwitchLocalShootView();
			yield break;
		}
		yield return new WaitUntil(() => EquipManager.inited);
		yield return new WaitUntil(() => ChestManager.Inited);
		ClientInnerMsg loginSucess = new ClientInnerMsg(OPCODE_GAME.MsgLoginSucess);
		Singleton<MessageDispatcher>.Instance.DispatchMessage(loginSucess);
		ClientInnerMsg connected = new ClientInnerMsg(OPCODE_GAME.MsgLoading);
		connected.Put("isload", false);
		Singleton<MessageDispatcher>.Instance.DispatchMessage(connected);
		HeadSculpture.Instance.CaptureMyPlayerHead();
		yield return new WaitForSeconds(0.5f);
		bool needSkipBeignerTutorial = GameConfigurations.Instance.GetMyConfig<bool>("SkipBeginerTutorial");
		if (!needSkipBeignerTutorial && Archive.GetGuidLevel() == GuidLevel.MatchGuide)
		{
			Singleton<Game>.Instance.StartBeginerTutorial();
		}
		Singleton<ViewManager>.Instance.SwitchView("Main/MainView", "ResetCamera");
	}
}
