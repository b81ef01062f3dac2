// Stand-in for the Gif3 recorder (GifRecorder2), third-party GIF capture for Unity. While it
// records, after each camera render it takes the set screen area (pixels from the bottom left) from
// the stand-in's screen (Camera.screen) at the set frame rate, up to the set duration; StopRecord
// writes the frames as an animated GIF through the Sdcb.SimdCodecs.Gif encoder into the set folder
// (under Application.persistentDataPath) and calls OnFileSaved.
using System;
using System.Collections.Generic;
using System.IO;
using Sdcb.SimdCodecs.Gif;
using UnityEngine;

namespace Gif3
{
    /// <summary>Records a screen area into frames and saves them as a GIF.</summary>
    public class GifRecorder2 : MonoBehaviour
    {
        public Action OnFileSaved;

        int m_Fps = 15;
        int m_Repeat;
        float m_Duration;
        float m_X, m_Y, m_Width, m_Height;
        string m_Folder = "";
        bool m_Recording;
        float m_Elapsed, m_Since;
        List<byte[]> m_Frames = new List<byte[]>();
        int m_FrameWidth, m_FrameHeight;

        public void Setup(bool autoAspect, int width, int height, int fps, float bufferSize, int repeat, int quality, bool async)
        {
            m_Fps = Mathf.Max(1, fps);
            m_Duration = bufferSize;
            m_Repeat = repeat;
        }

        public void SetRecordPosition(float x, float y)
        {
            m_X = x;
            m_Y = y;
        }

        public void SetRecordAreaSize(float width, float height)
        {
            m_Width = width;
            m_Height = height;
        }

        public void SetFilePath(string folderName) => m_Folder = folderName ?? "";

        /// <summary>Drops the frames taken so far and sets how many seconds a recording keeps.</summary>
        public void Init(float duration)
        {
            FlushMemory();
            m_Duration = duration;
        }

        public void Record()
        {
            m_Recording = true;
            m_Elapsed = 0f;
            m_Since = 1f / m_Fps;
        }

        /// <summary>Stops recording and writes the frames taken as a GIF, then calls OnFileSaved.</summary>
        public void StopRecord()
        {
            m_Recording = false;
            if (m_Frames.Count == 0) return;
            var frames = new List<GifAnimationFrame>();
            foreach (var f in m_Frames) frames.Add(new GifAnimationFrame(f, TimeSpan.FromSeconds(1.0 / m_Fps)));
            var gif = GifEncoder.EncodeAnimation(frames, m_FrameWidth, m_FrameHeight, 4, new GifEncodeOptions { LoopCount = m_Repeat });
            string folder = Path.Combine(Application.persistentDataPath, m_Folder);
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".gif"), gif);
            FlushMemory();
            if (OnFileSaved != null) OnFileSaved();
        }

        public void FlushMemory()
        {
            m_Frames.Clear();
        }

        void OnPostRender()
        {
            if (!m_Recording || m_Elapsed >= m_Duration) return;
            m_Elapsed += Time.deltaTime;
            m_Since += Time.deltaTime;
            if (m_Since < 1f / m_Fps) return;
            m_Since -= 1f / m_Fps;
            TakeFrame(Camera.screen);
        }

        /// <summary>The record area of the screen as RGBA rows from the top; outside the screen is clear.</summary>
        void TakeFrame(RenderTexture screen)
        {
            if (screen == null) return;
            int x0 = Mathf.RoundToInt(m_X), y0 = Mathf.RoundToInt(m_Y);
            m_FrameWidth = Mathf.Max(1, Mathf.RoundToInt(m_Width));
            m_FrameHeight = Mathf.Max(1, Mathf.RoundToInt(m_Height));
            var rgba = new byte[m_FrameWidth * m_FrameHeight * 4];
            for (int j = 0; j < m_FrameHeight; j++)
                for (int i = 0; i < m_FrameWidth; i++)
                {
                    int sx = x0 + i, sy = y0 + m_FrameHeight - 1 - j;
                    if (sx < 0 || sy < 0 || sx >= screen.width || sy >= screen.height) continue;
                    Color32 c = screen.m_Pixels[sy * screen.width + sx];
                    int k = (j * m_FrameWidth + i) * 4;
                    rgba[k] = c.r; rgba[k + 1] = c.g; rgba[k + 2] = c.b; rgba[k + 3] = c.a;
                }
            m_Frames.Add(rgba);
        }
    }
}
