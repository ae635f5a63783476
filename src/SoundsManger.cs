/*
 * Plays background music and sound effects by SoundID. Clips are loaded the first time they are
 * played, from "Audio/" plus the lowercased id, and cached. The first Play builds a "Sounds"
 * object with one effect source and one background source. Effects draw from a pool that grows
 * whenever every source is busy. Playing, stopping and status checks all find a sound by matching
 * a clip's name against the lowercased id. The on/off settings are re-read from Archive on each
 * Play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SoundsManger : Singleton<SoundsManger>
{
    /// <summary>
    /// Entries are never removed, and whatever Load returns is stored, including a null result.
    /// </summary>
    Dictionary<SoundID, AudioClip> allAudioClips = new Dictionary<SoundID, AudioClip>();
    /// <summary>
    /// The first element's GameObject hosts every source that is added later.
    /// </summary>
    List<AudioSource> hintAudioSources = new List<AudioSource>();
    GameObject audioSourceObj; const string SoundBasePath = "Audio/";
    /// <summary>
    /// Set only when background music actually starts; stopping the music leaves it unchanged.
    /// </summary>
    public SoundID CurrentBgSound { get; set; }
    AudioSource bgAudioSource;

    public IEnumerator Initial()
    {
        yield break;
    }

    private bool openBgMusic; private bool openSoundEffect;
    /// <summary>
    /// 播放的时候要加载所有音效
    /// </summary>
    /// <param name="soundId">音效id</param>
    /// <param name="loop">是否循环</param>
    /// <param name="isBg">是否是背景音乐</param>
    public void Play(SoundID soundId, bool loop = false, bool isBg = false)
    {
        openBgMusic = Archive.GetOpenBgMusic();
        openSoundEffect = Archive.GetOpenSoundEffect();

        // Example: SoundID.UseAbility loads "Audio/useability". The name checks below assume the
        // loaded clip's name equals that lowercased id.
        if (!allAudioClips.ContainsKey(soundId))
        {
            var clip = ResourceManager.Instance.Load<AudioClip>(SoundBasePath + soundId.ToString().ToLower());
            allAudioClips.Add(soundId, clip);
        }

        // Also runs after the "Sounds" object has been destroyed. In that case the pool is
        // cleared, because its sources were destroyed with it.
        if (audioSourceObj == null)
        {
            audioSourceObj = new GameObject("Sounds");

            GameObject hintSoundObj = new GameObject("HintSoundSource");
            hintSoundObj.transform.SetParent(audioSourceObj.transform);
            GameObject bgSoundObj = new GameObject("BgSound");
            bgSoundObj.transform.SetParent(audioSourceObj.transform);

            hintAudioSources.Clear();
            hintAudioSources.Add(hintSoundObj.AddComponent<AudioSource>());
            bgAudioSource = bgSoundObj.AddComponent<AudioSource>();
        }

        bool isBgTemp;
        // If the id is already the background track, the call is ignored and nothing restarts. If
        // it is playing as an effect, every instance is stopped so it restarts instead of
        // stacking. The stop happens before the settings check, so a disabled setting still
        // silences it.
        if (IsSoundPlaying(soundId, out isBgTemp))
        {
            if (isBgTemp)
            { return; }
            else Stop(soundId);
        }

        //播放背景音乐
        if (isBg)
        {
            if (!openBgMusic) return;
            // Replaces whatever clip the single background source was playing.
            bgAudioSource.clip = allAudioClips[soundId];
            bgAudioSource.loop = loop;
            bgAudioSource.Play();
            CurrentBgSound = soundId;
        }
        //播放其他音效
        else
        {
            if (!openSoundEffect) return;
            AudioSource src = GetIdelAudioSource();

            src.clip = allAudioClips[soundId];
            src.loop = loop;
            src.volume = 1f;
            src.Play();
        }
    }

 

    /// <summary>
    /// 获取空闲的音频组件
    /// </summary>
    /// <returns></returns>
    AudioSource GetIdelAudioSource()
    {
        // Returns the first source that is not playing. When all are busy, it adds a new
        // AudioSource beside hintAudioSources[0], so the pool grows and never shrinks. Play
        // guarantees at least one element exists.
        bool need = false;
        for (int i = 0; i < hintAudioSources.Count; i++)
        {
            if (!hintAudioSources[i].isPlaying)
            {
                need = true;
                return hintAudioSources[i];
            }
        }
        if (!need)
        {
            var src = hintAudioSources[0].transform.gameObject.AddComponent<AudioSource>();
            hintAudioSources.Add(src);
            return src;
        }
        return null;
    }

    /// <summary>
    /// 判断一个音效是否正在播放
    /// </summary>
    /// <param name="soundid"></param>
    /// <param name="isBg"></param>
    /// <returns></returns>
    public bool IsSoundPlaying(SoundID soundid, out bool isBg)
    {
        // Every effect source is scanned. The background check runs last, so isBg comes out true
        // whenever the background source has the clip, even if an effect source has it too.
        bool isPlaying = false;
        isBg = false;
        foreach (var audio in hintAudioSources)
        {
            if (audio.clip != null && audio.clip.name.Equals(soundid.ToString().ToLower()) && audio.isPlaying)
            {
                isPlaying = true;
                isBg = false;
            }
        }

        if (bgAudioSource != null && bgAudioSource.clip != null && bgAudioSource.clip.name.Equals(soundid.ToString().ToLower()) && bgAudioSource.isPlaying)
        {
            isPlaying = true;
            isBg = true;
        }
        return isPlaying;
    }


    /// <summary>
    /// 判断一个音效是否正在播放
    /// </summary>
    /// <param name="soundid"></param>
    /// <returns></returns>
    public bool IsSoundPlaying(SoundID soundid)
    {
        // Same matching as the overload above, without reporting which source matched.
        bool isPlaying = false;
        foreach (var audio in hintAudioSources)
        {
            if (audio.clip != null && audio.clip.name.Equals(soundid.ToString().ToLower()) && audio.isPlaying)
            {
                isPlaying = true;
            }
        }

        if (bgAudioSource != null && bgAudioSource.clip != null && bgAudioSource.clip.name.Equals(soundid.ToString().ToLower()) && bgAudioSource.isPlaying)
        {
            isPlaying = true; 
        }
        return isPlaying;
    }

    /// <summary>
    /// 停止音效
    /// </summary>
    /// <param name="soundid"></param>
    /// <returns></returns>
    public void Stop(SoundID soundid)
    {
        // Touches effect sources only; a matching background track keeps playing.
        foreach (var audio in hintAudioSources)
        {
            if (audio.clip != null && audio.clip.name.Equals(soundid.ToString().ToLower()) && audio.isPlaying)
            {
                audio.Stop();
            }
        }
    }

    /// <summary>
    /// 停止所有音效
    /// </summary>
    public void StopAllSounds()
    {
        // Stops every pooled source regardless of clip, then stops the background source if it is
        // playing.
        foreach (var item in hintAudioSources)
        {
            item.Stop();
        }
        if (bgAudioSource != null && bgAudioSource.isPlaying)
        { bgAudioSource.Stop(); }
    }
    /// <summary>
    /// 停止背景音
    /// </summary>
    public void StopBgSound()
    {
        if (bgAudioSource != null && bgAudioSource.isPlaying)
        { bgAudioSource.Stop(); }
    }


}
