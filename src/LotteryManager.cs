/*
 * Holds the client's lottery state in a singleton created on first use. It keeps the chip count,
 * free-draw counts and the latest all-info message, plus the turntable and button controllers.
 * ReciveMessage updates that state from game messages and builds the turntable when lottery info
 * arrives. On an account switch it clears the counts and asks for fresh chip info.
 */
using UnityEngine;
using Pk2Proto;

public class LotteryManager : IGameMessageReceiver
{

	private const string Lottery_Path = "UIPrefab/Window/Lottery/Lottery";

    static LotteryManager instance;
    public int chipCount = 0;

    public int canFreeLottery;
    public int otherFreeLottery;

    public LoteryAllInfoMsg LotteryInfo;

	/// <summary>
	/// The instance is created on first access and kept from then on.
	/// </summary>
	public static LotteryManager Instance {
		get {
			if (instance == null) {
				instance = new LotteryManager();
			}
			
			return instance;
		}
	}

    public TurntableController myTurntableController;

    public LotteryButtonControler myLotteryButtonControler;

    public bool GotoStoreView = false;

    /// <summary>
    /// The Lottery prefab is instantiated once, placed at a fixed position with a -30 degree yaw
    /// and left inactive; later calls return the cached controller. A destroyed object compares
    /// equal to null in Unity, so it would be loaded again.
    /// </summary>
    public TurntableController GetTurnTable()
    {
        if (myTurntableController == null)
        {
            GameObject turntable = ResourceManager.Instance.Load<GameObject>(Lottery_Path);
            GameObject newTurntable = GameObject.Instantiate(turntable);
            newTurntable.transform.position = new Vector3(0.23f, -0.3f, -18f);
            newTurntable.transform.rotation = Quaternion.Euler(0, -30, 0);
            myTurntableController = newTurntable.transform.GetComponent<TurntableController>();
            myTurntableController.gameObject.SetActive(false);
        }

        return myTurntableController;
    }

   /// <summary>
   /// Set to false by the gem button when a spin starts and back to true by its Reset.
   /// </summary>
   public bool ViewCanClose = true;
	
	public void ReciveMessage(Google.Protobuf.IMessage message)
	{
		OPCODE_GAME opcode = message.OpCode();
		switch (opcode){
		case OPCODE_GAME.OpLoteryMsg:
			{
				break;
			}
        case OPCODE_GAME.OpPlayerChipInfo:
            {
                PlayerChipInfo data = message as PlayerChipInfo;
                // Only positive values overwrite: with canFreeLottery at 1, a message with
                // FreeTimes 0 leaves it at 1.
                if (data.FreeTimes > 0)
                    canFreeLottery = data.FreeTimes;
                if (data.Count > 0)
                    chipCount = data.Count;
                if (data.OtherFreeTimes > 0)
                    otherFreeLottery = data.OtherFreeTimes;
                break;
            }
        case OPCODE_GAME.OpLoteryAllInfoMsg:
            {
                LoteryAllInfoMsg data = message as LoteryAllInfoMsg;
                LotteryInfo = data;
                // LotteryInfo is stored first, and GetTurnTable makes sure the controller exists
                // before InitalLottery runs.
                GetTurnTable();
                myTurntableController.InitalLottery();
                
                break;
            }
        case OPCODE_GAME.MsgBeforeSwitchAccount:
            {
                // The counts are zeroed here because the positive-only rule above cannot clear
                // them; a new, unfilled PlayerChipInfo is then sent through Game.
                canFreeLottery = 0;
                otherFreeLottery = 0;
                chipCount = 0;
                PlayerChipInfo chipinfoQuestMsg = new PlayerChipInfo();
                Game.Instance.SendExternalMsg(chipinfoQuestMsg);
                break;
            }
		default:
			break;
		}
	}
}
