/*
 * Drives the Animator on this object from game messages so the background 3D camera moves between
 * profile, stadium, equipment and leaderboard shots. Awake caches the Animator and stores this
 * instance for the static inst property. Each open message plays a named state from normalized
 * time 0 and sets the "speed" parameter to 1. Each close message plays the same state from
 * normalized time 1 and sets "speed" to -1. NeedShowEquipAnimation can switch off the equipment
 * moves, and a close message re-arms it.
 */
using Google.Protobuf;
using UnityEngine;
using PK2;

public class Back3DCamera : MonoBehaviour,IGameMessageReceiver
{
    /// <summary>
    /// Cached in Awake, so ReciveMessage must not run before this object has woken.
    /// </summary>
    private Animator back3DCamAnim;

    private static Back3DCamera _inst;

    public bool NeedShowEquipAnimation = true;

    public static Back3DCamera inst
    {
        get
        {
            return _inst;
        }
    }

    void Awake()
    {
        // The last instance to run Awake wins; inst returns null until one has.
        _inst = this;
        back3DCamAnim = transform.GetComponent<Animator>();
    }

    public void ReciveMessage(IMessage message)
    {
        var opcode = message.OpCode();
        switch (opcode)
        {
            case OPCODE_GAME.MsgClosePlayerInfoView:
                // Layer -1 lets the Animator pick the layer; time 1f starts at the end of the
                // state.
                back3DCamAnim.Play("Cam_Profile", -1, 1f);
                back3DCamAnim.SetFloat("speed", -1);
                break;
            case OPCODE_GAME.MsgClosedMatchView:
                back3DCamAnim.Play("Cam_Stadium", -1, 1f);
                back3DCamAnim.SetFloat("speed", -1);
                break;
            case OPCODE_GAME.MsgOpenMatchView:
                back3DCamAnim.Play("Cam_Stadium", -1, 0f);
                back3DCamAnim.SetFloat("speed", 1);
                break;
            case OPCODE_GAME.MsgOpenEquipView:
                if (NeedShowEquipAnimation)
                {
                    bool vertical = true;
                    // An aspect of 0.75 or less keeps the vertical state; for example 0.8 selects
                    // "Cam_Equipment_ipad".
                    if (PK2.Application.aspect > 0.75f)
                        vertical = false;
                    var playName = vertical ? "Cam_Equipment" : "Cam_Equipment_ipad";
                    back3DCamAnim.Play(playName, -1, 0f);
                    back3DCamAnim.SetFloat("speed", 1);
                }
                break;
            case OPCODE_GAME.MsgClosedEquipPanel:
                if (NeedShowEquipAnimation)
                {
                    bool vertical = true;
                    if (PK2.Application.aspect > 0.75f)
                        vertical = false;
                    var playName = vertical ? "Cam_Equipment" : "Cam_Equipment_ipad";
                    back3DCamAnim.Play(playName, -1, 1f);
                    back3DCamAnim.SetFloat("speed", -1);
                }
                else
                    NeedShowEquipAnimation = true;
                break;
            case OPCODE_GAME.MsgOpenRankingView:
                back3DCamAnim.Play("Cam_Leaderboard", -1, 0f);
                back3DCamAnim.SetFloat("speed", 1);
                break;
            case OPCODE_GAME.MsgClosedRankingView:
                back3DCamAnim.Play("Cam_Leaderboard", -1, 1f);
                back3DCamAnim.SetFloat("speed", -1);
                break;
        }
    }
}
