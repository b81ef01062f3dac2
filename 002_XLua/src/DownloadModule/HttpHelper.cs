using System;
using System.IO;
using System.Net;
using UnityEngine;

namespace DownloadModule
{
    public class HttpHelper
    {
        /// <summary>
        /// HttpWebRequest.Timeout is in milliseconds, so this is 10 seconds.
        /// </summary>
        private const int TimeoutMilliseconds = 10000;

        /// <summary>
        /// Blocks until the whole body is written. A non-OK status is logged, nothing is written and
        /// it goes back to the caller as an error like any other, and the finally block closes the
        /// response and aborts the request either way.
        /// </summary>
        public void Dowload(string originPath, string targetPath)
        {
            HttpWebRequest httpRequest = null;
            HttpWebResponse httpResponse = null;
            try
            {
                Debug.Log(originPath);
                httpRequest = WebRequest.Create(originPath) as HttpWebRequest;
                httpRequest.Method = "GET";
                httpRequest.Timeout = TimeoutMilliseconds;
                httpResponse = httpRequest.GetResponse() as HttpWebResponse;
                if (httpResponse.StatusCode != HttpStatusCode.OK)
                {
                    Debug.LogError("Http Request :" + httpResponse.StatusCode);
                    throw new WebException("Http Request :" + httpResponse.StatusCode);
                }
                StreamToFile(httpResponse.GetResponseStream(), targetPath);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (httpResponse != null)
                {
                    httpResponse.Close();
                }
                if (httpRequest != null)
                {
                    httpRequest.Abort();
                }
            }
        }

        private void StreamToFile(Stream stream, string fileName)
        {
            // FileMode.Create replaces any existing file at this path. The file is closed also when
            // the copy fails.
            using (FileStream file = new FileStream(fileName, FileMode.Create))
            {
                stream.CopyTo(file);
            }
        }
    }
}
