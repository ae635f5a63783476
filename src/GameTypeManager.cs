/// <summary>
/// Classifies the game type held by the Game singleton. AnyPveGameType is true for any of the five
/// PvE modes. NotAnyPveGameTypeRemoveFight is true for every type except the four non-fight PvE
/// modes.
/// </summary>
public class GameTypeManager : Singleton<GameTypeManager> {

    public bool AnyPveGameType {
        get {
            var res = Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_INTEGRAL
                || Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_KEEPING
                || Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_SHOOTING
                || Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_TARGET
                || Singleton<Game>.Instance.GameType == GAME_TYPE.GAME_PVE_MODE_FIGHT;
            return res;
        }
    }

    public bool NotAnyPveGameTypeRemoveFight {
        get {
            // Fight mode is left out of these checks, so in GAME_PVE_MODE_FIGHT both this property
            // and AnyPveGameType return true.
            var res = Singleton<Game>.Instance.GameType != GAME_TYPE.GAME_PVE_MODE_INTEGRAL
                && Singleton<Game>.Instance.GameType != GAME_TYPE.GAME_PVE_MODE_KEEPING
                && Singleton<Game>.Instance.GameType != GAME_TYPE.GAME_PVE_MODE_SHOOTING
                && Singleton<Game>.Instance.GameType != GAME_TYPE.GAME_PVE_MODE_TARGET;
            return res;
        }
    }

}
