/*
 * Data shape for a version reply: a code, a message and entries that each give an id, platform,
 * version, path and createTime.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DownloadModule
{
    [SerializeField]
    public class VersionPathRequest
    {
        public int code;
        public string message;
        public List<VersionPathData> data;
    }

    [SerializeField]
    public class VersionPathData
    {
        public int id;
        public string platform;
        public string version;
        public string path;
        public string createTime;
    }
}
