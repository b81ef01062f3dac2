namespace Game.ColoringDraw.Data
{
    /// <summary>
    /// Uploads the game's data to the upload service. Init makes the shared instance.
    /// </summary>
    public class UploadDataHelper
    {
        static UploadDataHelper instance;

        public static void Init()
        {
            if (instance == null)
                instance = new UploadDataHelper();
        }

        public static UploadDataHelper GetInstance()
        {
            return instance;
        }
    }
}
