using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using TORVILOR;
using UnityEngine;

namespace Game.ColoringDraw.Data
{
    /// <summary>
    /// Uploads the game's data to the upload service. Init makes the shared instance. An upload
    /// that fails is sent again after ResentIntervals seconds, until it gets through.
    /// </summary>
    public class UploadDataHelper
    {
        /// <summary>The kinds of upload, each with its address on the service.</summary>
        public enum UploadType
        {
            Message,
            Texture
        }

        public const string _preBundleId = "com.toyfold.";

        /// <summary>The upload service; a test points it at a local server.</summary>
        public static string UploadUrl = "http://coloring.example/upload";

        /// <summary>Seconds before a failed upload is sent again.</summary>
        public static float ResentIntervals = 5f;

        static UploadDataHelper instance;

        /// <summary>Runs the uploads.</summary>
        class Sender : MonoSingleton<Sender>
        {
        }

        public static void Init()
        {
            if (instance == null)
                instance = new UploadDataHelper();
        }

        public static UploadDataHelper GetInstance()
        {
            return instance;
        }

        /// <summary>The app version the data is uploaded with.</summary>
        public static string GetConfVersion()
        {
            return Application.version;
        }

        /// <summary>The id the service knows the game by: _preBundleId and the game's name.</summary>
        public static string GetBundleId()
        {
            return _preBundleId + SettingReader.ScriptableObject.GameName.ToLower();
        }

        /// <summary>The service's address for the kind of upload, e.g. UploadUrl/message.</summary>
        public static string GetUrl(UploadType type)
        {
            return UploadUrl + "/" + type.ToString().ToLower();
        }

        /// <summary>Posts the object to url as JSON (a string is taken as JSON already).</summary>
        public static void UploadMessage(string url, object @object)
        {
            string json = @object as string ?? SimpleJson.SimpleJson.SerializeObject(@object);
            Run(Post(url, Encoding.UTF8.GetBytes(json), "application/json"));
        }

        /// <summary>
        /// Posts the texture as PNG (without a texture, the file at filePath) to url, with the
        /// parameters ("a=1&amp;b=2") added to its query.
        /// </summary>
        public static void UploadTexture(string url, string filePath, string parameters, Texture2D texture2D)
        {
            byte[] png = texture2D != null ? texture2D.EncodeToPNG() : File.ReadAllBytes(filePath);
            if (!string.IsNullOrEmpty(parameters))
                url += (url.Contains("?") ? "&" : "?") + parameters;
            Run(Post(url, png, "image/png"));
        }

        /// <summary>Asks the service for its date and time; callback gets its answer, or null when it cannot be reached.</summary>
        public static void GetDateTime(Action<string> callback)
        {
            Run(Get(UploadUrl + "/datetime", callback));
        }

        static void Run(IEnumerator routine)
        {
            Sender.Instance.StartCoroutine(routine);
        }

        static IEnumerator Post(string url, byte[] body, string contentType)
        {
            Dictionary<string, string> headers = new Dictionary<string, string> { { "Content-Type", contentType } };
            while (true)
            {
                WWW www = new WWW(url, body, headers);
                yield return www;
                if (string.IsNullOrEmpty(www.error))
                    yield break;
                Debug.Log("UploadDataHelper: " + url + " failed (" + www.error + "), sent again in " + ResentIntervals + " s");
                yield return new WaitForSeconds(ResentIntervals);
            }
        }

        static IEnumerator Get(string url, Action<string> callback)
        {
            WWW www = new WWW(url);
            yield return www;
            if (callback != null)
                callback(string.IsNullOrEmpty(www.error) ? www.text : null);
        }
    }
}
