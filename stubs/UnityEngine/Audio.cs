// Stand-in for the Unity engine's audio: AudioClip, AudioSource, AudioListener and the AudioMixer.
// Nothing is heard: a source keeps what is set on it and records what it was asked to play; it
// counts as playing until the clip's length has passed (or forever when looping).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        [SerializeField] int m_Samples, m_Channels = 1, m_Frequency = 44100;
        public int samples => m_Samples;
        public int channels => m_Channels;
        public int frequency => m_Frequency;
        public float length => m_Frequency > 0 ? (float)m_Samples / m_Frequency : 0f;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, m_Samples = lengthSamples, m_Channels = channels, m_Frequency = frequency };
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public float time;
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
        public void Play(ulong delay) => Play();
        public void Stop() => m_PlayingUntil = -1f;
        public void Pause() => m_PlayingUntil = -1f;
        public void UnPause() { }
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
        public static bool pause { get; set; }
        static AudioListener() { EngineHost.Resetting += () => { volume = 1f; pause = false; }; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        [System.NonSerialized] readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { m_Floats[name] = value; return true; }
        public bool GetFloat(string name, out float value) => m_Floats.TryGetValue(name, out value);
        public bool ClearFloat(string name) => m_Floats.Remove(name);
    }
}
