/*
 * Debug panel for running a match: it changes FrameManager's simulation speed, shows the current
 * frame id, writes the round log to a file, and can force shot outcomes. Intial wires everything
 * only while initial is false, and calls base.Intial last. Speed edits from the buttons or the
 * input field all go through FrameManager.FrameSpeed and are shown again with two decimals. The
 * result override subscribes to Game.HookMsg and changes IsGoal in place on result messages before
 * other handlers read them.
 */
using UnityEngine;
using UnityEngine.UI;

using Pk2Proto;
using Google.Protobuf;
using UnityEngine.Events;
using DG.Tweening;

public class GW_FrameManager : WidgetBase
{
    private Button subSpeed;
    private Button addSpeed;
    private Text currentFrame;
    private InputField currentSpeed;
    private Dropdown gameModeDropDown;
    /// <summary>
    /// Set from the dropdown index by a direct cast, so the dropdown order must follow the enum
    /// order; Normal leaves results untouched.
    /// </summary>
    private GameResultCheatMode cheatMode = GameResultCheatMode.Normal;

    private Button dump;
    public override void Intial(params object[] paras)
    {
        if (!initial)
        {
            subSpeed = CoordinateSysExt.FindChildRecursive(transform, "SubSpeed").GetComponent<Button>();
            addSpeed = CoordinateSysExt.FindChildRecursive(transform, "AddSpeed").GetComponent<Button>();
            currentSpeed = CoordinateSysExt.FindChildRecursive(transform, "curSpeed").GetComponent<InputField>();
            currentFrame = CoordinateSysExt.FindChildRecursive(transform, "currentFrame").GetComponent<Text>();
            gameModeDropDown = CoordinateSysExt.FindChildRecursive(transform, "GameModeDropdown").GetComponent<Dropdown>();
            dump = CoordinateSysExt.FindChildRecursive(transform, "Dump").GetComponent<Button>();
            subSpeed.onClick.AddListener(OnSubSpeed);
            addSpeed.onClick.AddListener(OnAddSpeed);
            dump.onClick.AddListener(Dump);
            currentSpeed.onValueChanged.AddListener(OnSpeedChanged);
            gameModeDropDown.onValueChanged.AddListener(OnGameResultModeChanged);
            currentSpeed.text = Singleton<FrameManager>.Instance.FrameSpeed.ToString("F2");
            Singleton<Game>.Instance.HookMsg += Instance_HookMsg;
            base.Intial(paras);
        }
    }

    private void Dump()
    {
        // Writes the buffered round log and logs the path that WriteRoundBuffer returns.
        string roundFileName = Singleton<SimpleLog>.Instance.WriteRoundBuffer();
        Debug.Log("dump sucess,dump file at path:" + roundFileName);

    }

    /// <summary>
    /// In AlwaysWin mode a result becomes a goal when the local player shoots and a save when they
    /// keep; any other mode except Normal does the reverse. Both result types use the same rule.
    /// </summary>
    void Instance_HookMsg(IMessage msg)
    {
        switch (msg.OpCode())
        {
            case OPCODE_GAME.OpShootingResult:
                ShootingResultMsg shootingResult = msg as ShootingResultMsg;
                if (cheatMode == GameResultCheatMode.Normal)
                {
                    return;
                }
                if (cheatMode == GameResultCheatMode.AlwaysWin)
                {
                    if (myPlayer.IsShooter)
                    {
                        shootingResult.IsGoal = true;
                    }
                    else
                    {
                        shootingResult.IsGoal = false;
                    }
                }
                else
                {
                    if (myPlayer.IsShooter)
                    {
                        shootingResult.IsGoal = false;
                    }
                    else
                    {
                        shootingResult.IsGoal = true;
                    }
                }
                break;
            case OPCODE_GAME.OpGkeepingResult:
                KeepingResultMsg keepingResult = msg as KeepingResultMsg;
                if (cheatMode == GameResultCheatMode.Normal)
                {
                    return;
                }
                if (cheatMode == GameResultCheatMode.AlwaysWin)
                {
                    if (myPlayer.IsShooter)
                    {
                        keepingResult.IsGoal = true;
                    }
                    else
                    {
                        keepingResult.IsGoal = false;
                    }
                }
                else
                {
                    if (myPlayer.IsShooter)
                    {
                        keepingResult.IsGoal = false;
                    }
                    else
                    {
                        keepingResult.IsGoal = true;
                    }
                }
                break;
            default:
                break;
        }
    }

    void OnGameResultModeChanged(int index)
    {
        cheatMode = (GameResultCheatMode)index;
    }

    void OnSpeedChanged(string arg0)
    {
        float speed;
        // Text that does not parse is ignored and the speed stays as it was.
        if (!float.TryParse(arg0, out speed))
        {
            return;
        }
        // For example, typing 2000 sets the speed to 1000 and shows "1000.00"; negative values
        // become 0.
        speed = Mathf.Clamp(speed, 0.0f, 1000.0f);
        Singleton<FrameManager>.Instance.FrameSpeed = speed;
        currentSpeed.text = Singleton<FrameManager>.Instance.FrameSpeed.ToString("F2");
    }

    void OnAddSpeed()
    {
        // Doubling is not clamped here, for example 1.00 becomes 2.00; halving 1.00 gives 0.50.
        Singleton<FrameManager>.Instance.FrameSpeed = Singleton<FrameManager>.Instance.FrameSpeed * 2.0f;
        currentSpeed.text = Singleton<FrameManager>.Instance.FrameSpeed.ToString("F2");
    }

    void OnSubSpeed()
    {
        Singleton<FrameManager>.Instance.FrameSpeed = Singleton<FrameManager>.Instance.FrameSpeed / 2.0f;
        currentSpeed.text = Singleton<FrameManager>.Instance.FrameSpeed.ToString("F2");
    }


    public override void OnRenderUpdate()
    {
        base.OnRenderUpdate();
        // Refreshes the frame counter on every render update.
        currentFrame.text = Singleton<FrameManager>.Instance.FrameId.ToString();
    }
}
