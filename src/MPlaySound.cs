/*
 * When its trigger message arrives, reads the sound name from the skill user's config and plays
 * the matching SoundID, while an empty name plays nothing.
 */
using Pk2Proto;
using System;

/// <summary>
/// M播放音效
/// </summary>
public class MPlaySound : MechanismBase
{
    public MPlaySound()
    {
    }

    protected override void Apply()
    {
        base.Apply();
        //读取音效名字
        var soundName = GetConig<string>("soundName");
        if (string.IsNullOrEmpty(soundName)) return;
        // Enum.Parse ignores case here but throws if the name matches no SoundID member.
        SoundID soundID = (SoundID)Enum.Parse(typeof(SoundID), soundName, true);

        Singleton<SoundsManger>.Instance.Play(soundID);
    }
}
