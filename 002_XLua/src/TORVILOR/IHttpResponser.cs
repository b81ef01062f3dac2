/*
 * Hooks that HttpManager calls before queuing a post and before each success or failure callback;
 * BREAK skips that step and CONTINUE lets it go on.
 */
using UnityEngine;

namespace TORVILOR
{
    public abstract class IHttpResponser
    {
        public enum HttpResponseResult
        {
            BREAK = 0,
            CONTINUE = 1,
        }

        public abstract HttpResponseResult OnNotifyBeforePost(HttpSendPackage sendPackage);
        public abstract HttpResponseResult OnNotifyResponseSucceed(HttpSession session);
        public abstract HttpResponseResult OnNotifyResponseFailed(string e, HttpSendPackage sendPackage);
    }
}
