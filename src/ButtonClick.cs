/*
 * Turns each click on the Button on this object into an inner client message with opcode MsgClick
 * carrying PlayerId, then hands it to the shared MessageDispatcher instance.
 */
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;


public class ButtonClick : MonoBehaviour {

    public int PlayerId
    {
        get;
        set;
    }

	// Use this for initialization
	void Start () {
        var button = GetComponent<Button>();
        button.onClick.AddListener(SendClickMessage);
	}

    void SendClickMessage()
    {
        var msg = new ClientInnerMsg(OPCODE_GAME.MsgClick);
        msg.Put("id", PlayerId);
        Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
    }
}
