/*
 * Records a GIF of the screen area covered by the object named "Board", through a GifRecorder2 on
 * the same object. Start fills the static fields, so the static calls need an instance's Start to
 * have run first. StartRecord configures the recorder, has InitRecord measure the board's screen
 * rectangle, hands over that position and size, then starts recording. When the recorder reports a
 * saved file, OnFileSaved passes the report on to SavedCall.
 */
using Gif3;
using System;
using UnityEngine;


[RequireComponent(typeof(GifRecorder2))]
[AddComponentMenu("")]
public class RecordGIF : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares one recorder, camera and capture rectangle, and the last
    /// Start to run sets them.
    /// </summary>
    private static GifRecorder2 m_Recorder;
    private static float m_Progress;
    private static bool m_IsSaving = false;
    private static int m_Width;
    private static int m_Height;
    private static float curX;
    private static float curY;
    private static Vector2 curRTSize;
    private static Transform m_Board;
    private static Transform m_BaseCanvas;
    private static Transform m_GameView;
    private static Camera m_Camera;
    
    private void Start()
    {
        m_Recorder = GetComponent<GifRecorder2>();
        if (m_Recorder == null)
        {
            m_Recorder = gameObject.AddComponent<GifRecorder2>();
        }

        m_Camera = GetComponent<Camera>();

        // GameObject.Find only sees active objects; a missing one returns null, and reading
        // .transform then throws.
        m_Board = GameObject.Find("Board").transform;
        m_BaseCanvas = GameObject.Find("UICanvasH").transform;
        m_GameView = GameObject.Find("GameView").transform;
    }

    private void OnDestroy()
    {
        m_Recorder.FlushMemory();
    }

    public static void InitRecord(float zoom = 1f)
    {
        bool is_d3d = false;

        if (SystemInfo.graphicsDeviceType == UnityEngine.Rendering.GraphicsDeviceType.Direct3D11 ||
            SystemInfo.graphicsDeviceType == UnityEngine.Rendering.GraphicsDeviceType.Direct3D12)
        {
            is_d3d = true;
        }

        // Width and height are both scaled by lossyScale.x.
        curRTSize = BoundsToScreenRect(m_Camera, m_Board.GetComponent<MeshFilter>().mesh.bounds).size * m_Board.lossyScale.x;

        Vector2 center = m_Camera.WorldToScreenPoint(m_Board.transform.position);

        curX = center.x - curRTSize.x * 0.5f;
        // Direct3D counts y from the top, so y is flipped there: on a 1080 high screen with a
        // centre at y 600 and a height of 200, D3D gives 380 and other APIs give 500.
        curY = is_d3d ? Screen.height - center.y - curRTSize.y * 0.5f : center.y - curRTSize.y * 0.5f;
    }

    public static Rect BoundsToScreenRect(Camera camera, Bounds bounds)
    {
        var p1 = camera.WorldToScreenPoint(new Vector3(bounds.min.x, bounds.max.y, 0));
        var p2 = camera.WorldToScreenPoint(new Vector3(bounds.max.x, bounds.min.y, 0));

        // Projects the top-left and bottom-right corners at z 0 and flips y to a top-down origin;
        // corners at (100, 700) and (500, 300) on a 1080 high screen give Rect(100, 380, 400,
        // 400).
        return new Rect(p1.x, Screen.height - p1.y, p2.x - p1.x, p1.y - p2.y);
    }

    public static void StartRecord(float durationParm, string folderName = "", float zoom = 1f)
    {
        // Assigned, not added, so each StartRecord replaces the previous handler.
        m_Recorder.OnFileSaved = OnFileSaved;

        m_Recorder.Setup(false, 640, 480, 30, durationParm, 0, 85, false);
        InitRecord(zoom);
        m_Recorder.SetRecordPosition(curX + 2, curY + 2);
        m_Recorder.SetRecordAreaSize(curRTSize.x, curRTSize.y);

        m_Recorder.SetFilePath(folderName);
        m_Recorder.Init(durationParm);
        m_Recorder.Record();
    }

    public static void StopRecord()
    {
        m_Recorder.StopRecord();
    }

    private static string m_LastFile = string.Empty;

    private static void OnFileSaved()
    {
        if (SavedCall != null)
            SavedCall();
    }

    static Action bl;
    public static Action SavedCall;
 
}
