using MILEZO.MOB.UI;

namespace MOB.Common.DB.Helper
{
    /// <summary>
    /// Folders of the app's private storage (the application's files folder).
    /// </summary>
    public static class PathHelper
    {
        public static string GetLibraryPath()
        {
            return AppState.Instance.Application.FilesDir.AbsolutePath;
        }

        /// <summary>
        /// The databases lie in the library folder.
        /// </summary>
        public static string GetDatabasePath()
        {
            return GetLibraryPath();
        }
    }
}
