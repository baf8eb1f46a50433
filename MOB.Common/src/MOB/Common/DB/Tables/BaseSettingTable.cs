/*
 * Common row shape for settings tables: an auto-increment Id, a KeyField and a string Value, plus
 * a UserState that [Ignore] keeps out of the table. For upgrades it always reports version 1 under
 * the runtime type's name, and both upgrade hooks are empty.
 */
using MOB.Common.Util;
using SQLite;

namespace MOB.Common.DB.Tables
{
    public abstract class BaseSettingTable : IDbTable, ISettings, IUpgradableTable
    {
        #region IDbTable implementation

        [PrimaryKey, AutoIncrement]
        public int? Id { get; set; }

        public string KeyField { get; set; }

        public string Value { get; set; }
        #endregion
        #region IUpgradableTable implementation

        public int GetTableVersion()
        {
            return 1;
        }

        public string GetTableVersionKey()
        {
            // GetType() returns the concrete derived type, so each settings table gets its own
            // version row.
            return GetType().Name;
        }

        public void ExecutePreUpgrade(SQLiteConnection connection, int oldVer, int newVer)
        {
            
        }

        public void ExecutePostUpgrade(SQLiteConnection connection, int oldVer, int newVer)
        {
            
        }
        #endregion

        /// <summary>
        /// Indicate the index of the enum used to create this setting.
        /// </summary>
        [Ignore]
        public object UserState { get; set; }
    }
}
