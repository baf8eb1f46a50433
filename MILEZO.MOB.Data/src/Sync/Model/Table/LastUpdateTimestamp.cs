/*
 * SQLite row storing the ticks of a resource's last sync under a name built by
 * LastUpdateTimeHelper.GetName, which is the primary key. Readers treat 0 like a missing row. The
 * table is at version 1 with no upgrade steps.
 */
using MOB.Common.DB.Tables;
using SQLite;

namespace MILEZO.MOB.Data.Sync.Model.Table
{
    public class LastUpdateTimestamp : IUpgradableTable
    {
        [PrimaryKey]
        public string Name { get; set; }

        public long LastUpdateTicks { get; set; }

        public LastUpdateTimestamp()
        {

        }

        public int GetTableVersion()
        {
            return 1;
        }

        public string GetTableVersionKey()
        {
            return GetType().Name;
        }

        public void ExecutePreUpgrade(SQLiteConnection connection, int oldVer, int newVer)
        {

        }

        public void ExecutePostUpgrade(SQLiteConnection connection, int oldVer, int newVer)
        {

        }
    }
}
