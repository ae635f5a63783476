/*
 * Lazily created singleton that receives game messages and resets two button flags whenever a game
 * starts, is won or is lost, so the raise button shows again and the flash button hides.
 */
using UnityEngine;
using Pk2Proto;

public class GamingManager:IGameMessageReceiver
{
    static GamingManager instance;
    public static GamingManager Instance{
		get{ 
			if(instance == null){
			instance = new GamingManager ();}
			return instance;
		}
	}
    public bool showRaiseBtn=true;
    public bool showFlashBtn;
    public bool onEnterGame;
   
    public int coinCount;

    #region

    public void ReciveMessage (Google.Protobuf.IMessage message)
    {
        switch (message.OpCode()) {
            case OPCODE_GAME.OpStartGame:
            case OPCODE_GAME.OpYouWin:
            case OPCODE_GAME.OpYouLost:
                showRaiseBtn = true;
                showFlashBtn = false;
                break;
        }
    }

    #endregion

}
