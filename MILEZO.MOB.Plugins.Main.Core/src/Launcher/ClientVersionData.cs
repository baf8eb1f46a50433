/*
 * Compares the app's numeric version code with the minimum and current versions sent by the
 * server; with no server data the version counts as both supported and latest.
 */
using System.Runtime.Serialization;
using MILEZO.MOB.Common;
using MILEZO.MOB.Data.Versions.ClientVersions;

namespace MILEZO.MOB.Plugins.Main.Core.Launcher
{
    [DataContract]
    public class ClientVersionData
    {
        private readonly int mCurrentVersion;
        /// <summary>
        /// Example: server Min 5 and Current 8 with version code 6 gives supported but not latest.
        /// </summary>
        public bool IsSupportedVersion{ get { return VersionFromServer == null || VersionFromServer.Min <= mCurrentVersion; } }
        public bool IsLatestVersion { get { return VersionFromServer == null || mCurrentVersion >= VersionFromServer.Current; } }

        public ClientVersion VersionFromServer { get; set; }

        public ClientVersionData()
        {
            mCurrentVersion = 1;
            int.TryParse(AppConstants.VERSION_CODE, out mCurrentVersion);
        }
    }
}
