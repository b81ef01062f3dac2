/*
 * Serializable shape of a resource list: a code, plus entries that give path, unityPath, vesrion
 * and updateType.
 */
using System.Collections.Generic;

namespace DownloadModule
{
    [System.Serializable]
    public class ResConfig
    {
        public int code;
        public List<ResConfigNode> data = new List<ResConfigNode>();
    }

    [System.Serializable]
    public class ResConfigNode
    {
        public string path;
        public string unityPath;
        public string vesrion;
        public int updateType;
    }
}
