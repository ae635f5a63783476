/*
 * CollectAllSpectatorTypes reads positions and sit animations from the VC_SpectatorType dummies
 * under the loader given to SetSpectatorLoader, filling two parallel arrays. Update is driven from
 * outside with a frame delta and advances each spectator's frame timer. SetGoal starts a cheering
 * sequence, which Update ends once animSystem.maxGoalAnimTime has passed. ReciveMessage forwards
 * scene switches to the loader and to changeScene.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The crowd in the stands: takes the stand positions and looks from the loader's dummies, then
/// runs each spectator's frame animation (sitting, and cheering after a goal).
/// </summary>
public class SpectatorManager : Singleton<SpectatorManager>, IGameMessageReceiver
{
    /// <summary>Called with the new art scene's root objects after a scene switch.</summary>
    public Action<List<GameObject>> changeScene;

    /// <summary>Share of the stand places left empty, set from the graphics quality.</summary>
    public float disableChance;

    private SpectatorLoader loader;
    private readonly SpectatorAnimSystem animSystem = new SpectatorAnimSystem();
    /// <summary>
    /// Parallel to spectators: index i of both arrays describes the same spectator, because both
    /// are filled in the same loop.
    /// </summary>
    private Vector3[] spectatorPos = new Vector3[0];
    private SpectatorAnimComponent[] spectators = new SpectatorAnimComponent[0];
    /// <summary>
    /// Seconds since the last goal, or -1 while no goal sequence runs; Update treats a negative
    /// value as off.
    /// </summary>
    private float goalTime = -1f;

    /// <summary>
    /// Values of SpectatorAnimComponent.flag; 0 means the spectator is back in the normal sitting
    /// cycle.
    /// </summary>
    private const byte Waiting = 1, Cheering = 2;

    public override void Init()
    {
        disableChance = GetDisableChance();
    }

    public Vector3[] SpectatorPos { get { return spectatorPos; } }

    public void SetSpectatorLoader(SpectatorLoader spectatorLoader)
    {
        loader = spectatorLoader;
    }

    public float GetDisableChance()
    {
        switch (PK2.Application.GetGraphicsQuality())
        {
            case PK2.HardwareQuality.Low: return 0.5f;
            case PK2.HardwareQuality.Middle: return 0.25f;
            default: return 0f;
        }
    }

    /// <summary>
    /// Takes a spectator from every VC_SpectatorType under the loader (some left out by
    /// disableChance), then lets clear remove the dummies.
    /// </summary>
    public void CollectAllSpectatorTypes(Action clear)
    {
        var positions = new List<Vector3>();
        var anims = new List<SpectatorAnimComponent>();
        if (loader != null)
        {
            foreach (var type in loader.GetComponentsInChildren<PK2.VC_SpectatorType>(true))
            {
                // Each dummy is dropped with probability disableChance, so at Low quality about
                // half the places stay empty.
                if (UnityEngine.Random.value < disableChance)
                    continue;
                positions.Add(type.transform.position);
                anims.Add(new SpectatorAnimComponent
                {
                    animIndex = FrameAnimationLoaderEx.GetAnimIndex(type.imageType, AnimType.sit),
                    currentFrame = (short)UnityEngine.Random.Range(0, animSystem.GetAnimData(0).length)
                });
            }
        }
        spectatorPos = positions.ToArray();
        spectators = anims.ToArray();
        if (clear != null)
            clear();
    }

    /// <summary>After a goal each spectator stands up after a short random wait and cheers.</summary>
    public void SetGoal()
    {
        animSystem.Goal = true;
        goalTime = 0f;
        for (int i = 0; i < spectators.Length; i++)
        {
            spectators[i].flag = Waiting;
            // A random delay in seconds from the stand-time range, stored in milliseconds; Update
            // compares it against goalTime converted to milliseconds.
            spectators[i].nextAnimTime = (short)(UnityEngine.Random.Range(SpectatorAnimSystem.MIN_STAND_TIME, SpectatorAnimSystem.MAX_STAND_TIME) * 1000);
        }
    }

    public void Update(float deltaTime, float totalTime)
    {
        bool goalOver = false;
        if (goalTime >= 0f)
        {
            goalTime += deltaTime;
            if (goalTime >= animSystem.maxGoalAnimTime)
            {
                goalOver = true;
                goalTime = -1f;
                animSystem.Goal = false;
            }
        }
        // The delta is truncated to whole milliseconds, so 16.7 ms counts as 16.
        short elapsed = (short)(deltaTime * 1000);
        for (int i = 0; i < spectators.Length; i++)
        {
            // The element is read into a local, changed, and written back at the end of the loop
            // body.
            var s = spectators[i];
            // When the goal sequence ends, every spectator still waiting or cheering switches to
            // stand_to_sit, which returns to sit once it wraps.
            if (goalOver && s.flag != 0)
            {
                s.flag = 0;
                Play(ref s, AnimType.stand_to_sit);
            }
            else if (s.flag == Waiting && goalTime * 1000 >= s.nextAnimTime)
            {
                // A waiting spectator starts cheering once the goal clock passes its own delay.
                s.flag = Cheering;
                Play(ref s, AnimType.stand);
            }
            s.currentFrameTime += elapsed;
            // A while rather than an if, so a long frame can advance several animation frames, and
            // the remainder carries over.
            while (s.currentFrameTime >= SpectatorAnimSystem.PER_FRAME_TIME)
            {
                s.currentFrameTime -= SpectatorAnimSystem.PER_FRAME_TIME;
                if (++s.currentFrame >= animSystem.GetAnimData(s.animIndex).length)
                {
                    s.currentFrame = 0;
                    // stand_to_sit plays only once: after its last frame the spectator returns to
                    // the sit loop.
                    if (animSystem.GetAnimData(s.animIndex).animType == AnimType.stand_to_sit)
                        Play(ref s, AnimType.sit);
                }
            }
            spectators[i] = s;
        }
    }

    private static void Play(ref SpectatorAnimComponent s, AnimType type)
    {
        // The new index is looked up from the current animation index and the wanted type, so the
        // spectator keeps its own look.
        s.animIndex = FrameAnimationLoaderEx.GetAnimIndex(s.animIndex, type);
        s.currentFrame = 0;
        s.currentFrameTime = 0;
    }

    public void ReciveMessage(IMessage message)
    {
        if (message.OpCode() != OPCODE_GAME.MsgSwitchScene)
            return;
        // Only scene-switch messages reach this point; the new scene's name comes from the
        // message's nowSceneName field.
        string sceneName = (message as ClientInnerMsg).Get<string>("nowSceneName");
        if (loader != null)
            loader.ChangeScene(sceneName);
        if (changeScene != null)
        {
            var roots = new List<GameObject>();
            // Roots are read from the scene by name after the loader has switched, then handed to
            // changeScene.
            SceneManager.GetSceneByName(sceneName).GetRootGameObjects(roots);
            changeScene(roots);
        }
    }
}
