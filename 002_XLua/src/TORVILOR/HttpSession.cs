/*
 * One queued request: its send package, its two callbacks, and the kill flag and state that
 * HttpManager uses to decide when the request starts and when it is removed.
 */
namespace TORVILOR
{
    public class HttpSession
    {
        public enum SessionState
        {
            Wait = 0,
            Processing,
            Completed
        }

        public delegate void EventResponseSuccessed(HttpRevPackage revPackge);
        public delegate void EventResponseFailed(string error);

        public EventResponseSuccessed OnResponseSuccessed;
        public EventResponseFailed OnResponseFailed;
        public HttpSendPackage SendPackage;

        public bool IsKilled = false;
        /// <summary>
        /// Sessions start in Wait, and Update starts a session only while it is in that state.
        /// </summary>
        public SessionState State = SessionState.Wait;

        public HttpSession(HttpSendPackage sendPackage, EventResponseSuccessed successed, EventResponseFailed failed)
        {
            this.OnResponseSuccessed = successed;
            this.OnResponseFailed = failed;
            this.SendPackage = sendPackage;
        }
    }
}
