/*
 * SQLite row for one changed property within a recorded change. ChangeId links the row to
 * MasterChangeInfo.Id, and PropertyId and Value hold the property and its value as text. The
 * auto-increment key is the only unique column. The table is at version 1, keyed by class name,
 * with empty upgrade hooks.
 */
using MOB.Common.DB.Tables;
using SQLite;

namespace MILEZO.MOB.Data.Sync.Model.Table
{
    public class DetailChangeInfo : IUpgradableTable
    {
        [PrimaryKey, AutoIncrement]
        public int? RunningNumberId { get; set; }

        /// <summary>
        /// This id map to Id of changes table
        /// </summary>
        public string ChangeId { get; set; }

        public string ObjId { get; set; }

        public string PropertyId { get; set; }

        public string Value { get; set; }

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
