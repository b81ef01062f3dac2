/*
 * Queues HTTP POST requests and sends them one at a time through Unity's WWW, from a hidden,
 * persistent component created on the first POST. Each call becomes an HttpSession in a static
 * list. Update drops finished or killed sessions and starts a coroutine for the session at the
 * head of the list. The coroutine builds the body with DataConvertor, fills the receive package
 * from the reply and calls the session's callbacks; an optional HttpResponser can stop any of
 * these steps by returning BREAK.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace TORVILOR
{
    public class HttpManager : MonoBehaviour
    {
        //ip+端口
        public static Dictionary<string, string> HTTPHeader = null;
        public static string HTTP_HOST_IP = "127.0.0.1";
        public static IHttpDataConvertor DataConvertor = null;
        public static IHttpResponser HttpResponser = null;
        static HttpManager HttpManagerInstance = null;
        static List<HttpSession> HttpSessions = new List<HttpSession>();

        /// <summary>
        /// Marks every queued session whose send package reports this MessageAPI; a session not yet
        /// started is removed by Update, and one already in flight finishes without calling back.
        /// </summary>
        public static void KillSession(string netMsg)
        {
            foreach (HttpSession session in HttpSessions)
            {
                if (session.SendPackage.MessageAPI == netMsg)
                {
                    session.IsKilled = true;
                }
            }
        }

        public static void KillAllSession()
        {
            foreach (HttpSession session in HttpSessions)
            {
                session.IsKilled = true;
            }
        }

		/// <summary>
		/// AddComponent runs Awake at once, so the default converter is in place before the first
		/// request is queued.
		/// </summary>
		public static void POST(HttpSendPackage sendPackage, HttpSession.EventResponseSuccessed onResponseSuccessed = null, HttpSession.EventResponseFailed onResponseFailed = null)
		{
			if( HttpManagerInstance == null )
				HttpManagerInstance = new GameObject().AddComponent<HttpManager>();

			HttpManagerInstance.Post( sendPackage, onResponseSuccessed, onResponseFailed );
		}

        private void Awake()
        {
            gameObject.name = "_torvilor_http_request";
            gameObject.hideFlags = HideFlags.NotEditable;
            DontDestroyOnLoad( gameObject );

            // SendMessage also reaches private methods, so OnNotifyInitialize below runs here.
            SendMessage("OnNotifyInitialize");
        }

        // Sets up the JSON converter unless the game has set another one.
        private void OnNotifyInitialize()
        {
            if (DataConvertor == null)
                DataConvertor = new JsonHttpDataConvertor();
        }

        public void Post(HttpSendPackage package, HttpSession.EventResponseSuccessed onResponseSuccessed, HttpSession.EventResponseFailed onResponseFailed)
        {
            // BREAK from the responser drops the request: no session is made and neither callback
            // runs.
            if (HttpResponser == null || HttpResponser.OnNotifyBeforePost(package) != IHttpResponser.HttpResponseResult.BREAK)
            {
                HttpSessions.Add(new HttpSession(package, onResponseSuccessed, onResponseFailed));
            }
        }

        IEnumerator WWWRequest(HttpSession session)
        {
            // Waiting one fixed step lets a kill issued after start stop the session before any
            // request is made.
            yield return new WaitForFixedUpdate();

            if(DataConvertor == null)
            {
                Debug.LogError("请在HttpManager中配置一个数据转化器");
                session.IsKilled = true;
            }

            if(session.IsKilled)
            {
                session.State = HttpSession.SessionState.Completed;
                yield break;
            }

            WWW www = new WWW(HTTP_HOST_IP + session.SendPackage.MessageAPI, DataConvertor.ConvertSendNetDataToBytes(session.SendPackage, HTTPHeader), HTTPHeader);
            
            yield return www;
            
            try
            {
                if (!session.IsKilled)
                {
                    if (www.error != null)
                    {
                        if (HttpResponser == null || HttpResponser.OnNotifyResponseFailed(www.error, session.SendPackage) != IHttpResponser.HttpResponseResult.BREAK)
                        {
                            if (session != null && session.OnResponseFailed != null)
                                session.OnResponseFailed(www.error);
                        }
                    }
                    else
                    {
                        // The callback below reads RelevantRevPackage a second time, so the filled
                        // data reaches it only if that property returns the same object both
                        // times.
                        DataConvertor.FillRevNetData(session.SendPackage.RelevantRevPackage, www.text, www.responseHeaders);

						if( HttpResponser == null || HttpResponser.OnNotifyResponseSucceed( session ) != IHttpResponser.HttpResponseResult.BREAK )
						{
							if (session != null && session.OnResponseSuccessed != null)
								session.OnResponseSuccessed(session.SendPackage.RelevantRevPackage);
						}
                    }
                }
            }
            finally
            {
                // Flagging the session here lets Update drop it once State is Completed, also when
                // parsing or a callback threw; the request is released either way.
                session.IsKilled = true;
                session.State = HttpSession.SessionState.Completed;
                www.Dispose();
            }
        }

        private void Update()
        {
            //销毁会话
            for (int i = 0; i < HttpSessions.Count; i++)
            {
                HttpSession session = HttpSessions[i];
                // A killed session stays while Processing because its coroutine still holds the
                // request; stepping i back keeps the next element from being skipped.
                if (session.IsKilled && session.State != HttpSession.SessionState.Processing)
                {
                    HttpSessions.RemoveAt(i);
                    --i;
                    continue;
                }
            }

            //处理请求
            if (HttpSessions.Count > 0 && HttpSessions[0].State == HttpSession.SessionState.Wait)
            {
                HttpSessions[0].State = HttpSession.SessionState.Processing;
                StartCoroutine(WWWRequest(HttpSessions[0]));
            }
        }
    }
}
