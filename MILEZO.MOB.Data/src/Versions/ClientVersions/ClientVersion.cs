using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync.Model;
using MOB.Common.DB.Tables;
using SQLite;

namespace MILEZO.MOB.Data.Versions.ClientVersions
{
    public class ClientVersion : IModel, IUpgradableTable
    {   
        /// <summary>
        /// Holds the lower-cased platform key written by ClientVersionApiManager, one row per
        /// platform.
        /// </summary>
        [PrimaryKey]
        public string Id { get; set; }

        /// <summary>
        /// Min bundle version is required for application
        /// </summary>
        /// <remarks>
        /// If user is using an old version (version < Min version) -> Force to get new version
        /// </remarks>
        public int Min { get; set; }

        /// <summary>
        /// Min bundle version is required for application
        /// </summary>
        /// <remarks>
        /// If user is using an old version (version < Min version) -> Force to get new version
        /// </remarks>
        public string MinStr { get; set; }

        /// <summary>
        /// Current bundle version is required for application
        /// </summary>
        /// <remarks>
        /// Remind user to get new version if they don't want to get a lasted version
        /// </remarks>
        public int Current { get; set; }

        /// <summary>
        /// Current bundle version is required for application
        /// </summary>
        /// <remarks>
        /// Remind user to get new version if they don't want to get a lasted version
        /// </remarks>
        public string CurrentStr { get; set; }

        /// <summary>
        /// Schema version used by the table upgrade process; raise it and fill in the upgrade hooks
        /// when the columns change.
        /// </summary>
        public int GetTableVersion()
        {
            return 1;
        }

        /// <summary>
        /// The type name is the key, so renaming the class changes which stored version is
        /// compared.
        /// </summary>
        public string GetTableVersionKey()
        {
            return this.GetType().Name;
        }

        /// <summary>
        /// Nothing runs before or after an upgrade at table version 1.
        /// </summary>
        public void ExecutePreUpgrade(SQLiteConnection connection, int oldVer, int newVer)
        {
        }

        public void ExecutePostUpgrade(SQLiteConnection connection, int oldVer, int newVer)
        {
            
        }
    }
}
