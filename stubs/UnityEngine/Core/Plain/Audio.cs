// Stand-in for the engine's audio: clips and sources keep their state; no sound is made.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal AudioClip() { }
        public float length { get; internal set; }
    }

    public sealed class AudioSource : Behaviour
    {
        float m_StartTime;
        bool m_Playing, m_Paused;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }

        public bool isPlaying => m_Playing && !m_Paused && clip != null && (loop || time < clip.length);
        public float time
        {
            get => m_Playing ? (Time.time - m_StartTime) * pitch : 0f;
            set => m_StartTime = Time.time - value / (pitch == 0f ? 1f : pitch);
        }

        public void Play() { m_Playing = true; m_Paused = false; m_StartTime = Time.time; }
        public void Stop() { m_Playing = m_Paused = false; }
    }
}
