/*
 * Downloads each queued source and target pair in order on the calling thread, sharing one
 * HttpHelper, and passes each finished target path to the success callback. The first exception
 * ends the run and goes to the exception callback, and any pairs not yet taken stay in the queue.
 */
using System;
using System.Collections.Generic;

namespace DownloadModule
{
    public class DownLoadQueue
    {
        private System.Action<string> SucceedHandle;
        private System.Action<Exception> ExceptionHandle;
        private Queue<PathPair> _quePaths = new Queue<PathPair>();
        private HttpHelper _helper = new HttpHelper();

        public DownLoadQueue(Queue<PathPair> quePaths, Action<string> succeedHandle, Action<Exception> exceptionHandle)
        {
            // The caller's queue object is kept, so downloading empties it.
            this._quePaths = quePaths;
            SucceedHandle = succeedHandle;
            ExceptionHandle = exceptionHandle;
        }

        public void StartDownLoad()
        {
            try
            {
                while (_quePaths.Count > 0)
                {
                    var pathPair = _quePaths.Dequeue();
                    _helper.Dowload(pathPair.OriginPath, pathPair.TargetPath);
                    if (SucceedHandle != null)
                        SucceedHandle(pathPair.TargetPath);
                }
            }
            catch (Exception e)
            {
                if (ExceptionHandle != null)
                    ExceptionHandle(e);
            }
        }
    }
}
