namespace E
{
    /// <summary>
    /// The image download service the app sets up at start; the pictures it shows come through
    /// ResourceManager.
    /// </summary>
    public class AsyncImageDownload
    {
        private static AsyncImageDownload _instance;

        public static AsyncImageDownload CreateSingleton()
        {
            if (_instance == null)
            {
                _instance = new AsyncImageDownload();
            }
            return _instance;
        }
    }
}
