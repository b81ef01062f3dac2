// Stand-in for the Unity engine's audio: AudioClip, AudioSource and AudioListener.
// Nothing is heard: a source keeps what is set on it and records what it was asked to play; it
// counts as playing until the clip's length has passed (or forever when looping).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        [SerializeField] int m_Samples, m_Frequency = 44100;
        public float length => m_Frequency > 0 ? (float)m_Samples / m_Frequency : 0f;
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        [System.NonSerialized] float m_PlayingUntil = -1f;

        /// <summary>Host side: every clip this source was asked to play, in order.</summary>
        [System.NonSerialized] public readonly List<AudioClip> Played = new List<AudioClip>();

        public bool isPlaying => m_PlayingUntil >= 0f && (float.IsPositiveInfinity(m_PlayingUntil) || Time.time < m_PlayingUntil);

        public void Play()
        {
            if (clip == null) return;
            Played.Add(clip);
            m_PlayingUntil = loop ? float.PositiveInfinity : Time.time + clip.length;
        }
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip == null) return;
            Played.Add(clip);
            m_PlayingUntil = Mathf.Max(m_PlayingUntil, Time.time + clip.length);
        }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        static AudioListener() { EngineHost.Resetting += () => volume = 1f; }
    }
}
