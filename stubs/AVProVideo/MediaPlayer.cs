// Stand-in for the AVPro Video plug-in (RenderHeads.Media.AVProVideo): MediaPlayer and its uGUI
// display, plain. Nothing is decoded: on Start the player opens the file at its location and path
// (m_VideoLocation, m_VideoPath); when the file is there it reports ready and started and plays
// for the duration the host gave (MediaPlayer.HostDurationMs), then reports finished; a missing
// file gives an error event.
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RenderHeads.Media.AVProVideo
{
    public enum ErrorCode { None = 0, LoadFailed = 100, DecodeFailed = 200 }

    public class MediaPlayerEvent : UnityEvent<MediaPlayer, MediaPlayerEvent.EventType, ErrorCode>
    {
        public enum EventType { MetaDataReady, ReadyToPlay, Started, FirstFrameReady, FinishedPlaying, Closing, Error }
    }

    public interface IMediaControl
    {
        void MuteAudio(bool mute);
        bool IsMuted();
    }

    public interface IMediaInfo
    {
        float GetDurationMs();
    }

    public class MediaPlayer : MonoBehaviour, IMediaControl, IMediaInfo
    {
        public enum FileLocation
        {
            AbsolutePathOrURL, RelativeToProjectFolder, RelativeToStreamingAssetsFolder, RelativeToDataFolder, RelativeToPeristentDataFolder
        }

        /// <summary>Host side: how long every opened file plays, in milliseconds.</summary>
        public static float HostDurationMs = 15000f;

        public FileLocation m_VideoLocation = FileLocation.RelativeToStreamingAssetsFolder;
        public string m_VideoPath;
        public bool m_AutoOpen = true;
        public bool m_AutoStart = true;

        [System.NonSerialized] MediaPlayerEvent m_Events;
        bool m_Muted, m_Playing;
        float m_DurationMs, m_StartTime;

        static MediaPlayer() { EngineHost.Resetting += () => HostDurationMs = 15000f; }

        public MediaPlayerEvent Events => m_Events ?? (m_Events = new MediaPlayerEvent());
        public IMediaControl Control => this;
        public IMediaInfo Info => this;

        public void MuteAudio(bool mute) => m_Muted = mute;
        public bool IsMuted() => m_Muted;
        public float GetDurationMs() => m_DurationMs;

        /// <summary>The full path of a path under a location.</summary>
        public static string GetFilePath(string path, FileLocation location)
        {
            switch (location)
            {
                case FileLocation.RelativeToProjectFolder: return Path.Combine(Path.GetDirectoryName(Application.dataPath), path);
                case FileLocation.RelativeToStreamingAssetsFolder: return Path.Combine(Application.streamingAssetsPath, path);
                case FileLocation.RelativeToDataFolder: return Path.Combine(Application.dataPath, path);
                case FileLocation.RelativeToPeristentDataFolder: return Path.Combine(Application.persistentDataPath, path);
                default: return path;
            }
        }

        void Start()
        {
            if (m_AutoOpen) OpenVideoFromFile(m_VideoLocation, m_VideoPath, m_AutoStart);
        }

        public bool OpenVideoFromFile(FileLocation location, string path, bool autoPlay = true)
        {
            m_VideoLocation = location;
            m_VideoPath = path;
            if (string.IsNullOrEmpty(path) || !File.Exists(GetFilePath(path, location)))
            {
                Events.Invoke(this, MediaPlayerEvent.EventType.Error, ErrorCode.LoadFailed);
                return false;
            }
            m_DurationMs = HostDurationMs;
            Events.Invoke(this, MediaPlayerEvent.EventType.MetaDataReady, ErrorCode.None);
            Events.Invoke(this, MediaPlayerEvent.EventType.ReadyToPlay, ErrorCode.None);
            if (autoPlay) Play();
            return true;
        }

        public void Play()
        {
            m_Playing = true;
            m_StartTime = Time.unscaledTime;
            Events.Invoke(this, MediaPlayerEvent.EventType.Started, ErrorCode.None);
        }

        void Update()
        {
            if (!m_Playing || (Time.unscaledTime - m_StartTime) * 1000f < m_DurationMs) return;
            m_Playing = false;
            Events.Invoke(this, MediaPlayerEvent.EventType.FinishedPlaying, ErrorCode.None);
        }
    }

    /// <summary>Shows a player's video in the UI (nothing is drawn).</summary>
    public class DisplayUGUI : Graphic
    {
        public MediaPlayer _mediaPlayer;
    }
}
