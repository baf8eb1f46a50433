namespace MOB.Common
{
    /// <summary>
    /// Check IsLatestDemoVersion first to skip unpacking a version already in place.
    /// </summary>
    public interface IDemoFilesHelper
    {
        /// <summary>
        /// 是否已经解压到了最新的资源版本
        /// </summary>
        /// <returns></returns>
        bool IsLatestDemoVersion();

        /// <summary>
        /// 解压Demo包到指定文件夹
        /// </summary>
        /// <param name="toPath"></param>
        /// <returns></returns>
        string PackageDemoFiles(string toPath);
    }
}
