namespace MOB.Common
{
    /// <summary>
    /// IO辅助类， 避免调用File第三方库。
    /// </summary>
    public interface IInputOutputHelper
    {
        //大sdcard的路径， 如：/mnt/sdcard/
        string PublicCameraFolder { get; }
        
        string PublicPictureFolder { get;  }
        
        string SendPictureFolder { get; }

        string PublicPdfFolder { get; }

        string DemoParentFolder { get; }

        /// <summary>
        /// Join paths with this instead of a literal slash, since the separator differs by
        /// platform.
        /// </summary>
        char DirectorySeparatorChar { get; }

        /// <summary>
        /// Supplies the five folder paths exposed above. Parameter order follows the property
        /// order.
        /// </summary>
        void Initialize(string publicCameraFolder, string publicPictureFolder, string sendPictureFolder, string pdfFolder,string demoParentFolder);

        /// <summary>
        /// 获取当前Library的路径
        /// </summary>
        /// <returns></returns>
        string GetLibraryPath();

        /// <summary>
        /// 获取当前数据库的路径
        /// </summary>
        /// <returns></returns>
        string GetDatabasePath();

        /// <summary>
        /// Takes a file path, not JSON text, and returns the file's content as a string.
        /// </summary>
        string ReadJson(string path);

        /// <summary>
        /// Creates any directories that do not exist in the path.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        bool MakeDirectory(string filePath);

        /// <summary>
        /// SUC2B-384, 防止Copy失败
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        /// <param name="overwrite"></param>
        /// <returns></returns>
        bool CopyFile(string source, string destination, bool overwrite = true);
        
        /// <summary>
        /// 判断一个路径下的文件夹是否存在
        /// </summary>
        /// <param name="directory"></param>
        /// <returns></returns>
        bool DirectoryExist(string directory);

        /// <summary>
        /// Check the bool results here and below, since they report success.
        /// </summary>
        bool DeleteDirectory(string filePath);

        bool FileExist(string filePath);

        bool DeleteFile(string filePath);

        /// <summary>
        /// CT13101
        /// 确认该文件是否是图片文件
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        bool IsImageFile(string filePath);
    }
}
