/*
 * Pairs a remote source path with the local file path it is downloaded to; neither value can
 * change after construction.
 */
namespace DownloadModule
{
    public class PathPair
    {
        private string originPath;
        private string targetPath;

        public PathPair(string originPath, string targetPath)
        {
            this.originPath = originPath;
            this.targetPath = targetPath;
        }

        public string OriginPath => originPath;

        public string TargetPath => targetPath;
    }
}
