/// <summary>
/// Prepares a match against a robot opponent when the view opens. It sets the game to shooting
/// mode, makes the local player the shooter and the opponent the keeper, and dispatches the
/// matching start message. It then gives the opponent a profile flagged as a robot.
/// </summary>
public class VC_Robot : ViewComponetBase
{
	public override void Intial(params object[] paras)
	{
		base.Intial();
        Singleton<Game>.Instance.GameMode = E_GAME_MODE.EGM_SHOOTING;
        if (Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING)
		{
			Player.GetMyPlayer().IsKeeper = false;
			Player.GetOppPlayer().IsKeeper = true;
		}
		else
		{
			Player.GetMyPlayer().IsKeeper = true;
			Player.GetOppPlayer().IsKeeper = false;
		}
        if (Singleton<Game>.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING)
        {
		    Singleton<MessageDispatcher>.Instance.DispatchMessage(new Pk2Proto.StartShootingMsg());
        }
		else
        {
            Singleton<MessageDispatcher>.Instance.DispatchMessage(new Pk2Proto.StartKeepingMsg());
        }
		Player.GetOppPlayer().Profile = new Pk2Proto.LoadProfileMsg { BasicData = new Pk2Proto.PlayerData { IsRobot = true } };
	}
	private void Update()
	{
	}
}
