/*
 * Lets a table report its version and version key, and run steps before and after an upgrade on a
 * SQLiteConnection.
 */
using SQLite;

namespace MOB.Common.DB.Tables
{
    public interface IUpgradableTable
    {
        int GetTableVersion();

        string GetTableVersionKey();
        
        void ExecutePreUpgrade(SQLiteConnection connection, int oldVer, int newVer);

        void ExecutePostUpgrade(SQLiteConnection connection, int oldVer, int newVer);
    }
}
