/*
 * Row type for database settings, adding nothing to BaseSettingTable.
 */
using MOB.Common.DB.Tables;
using SQLite;

namespace MILEZO.MOB.Data.Settings.Tables
{
	public class DatabaseSettingTable : BaseSettingTable
	{
        public DatabaseSettingTable()
        {
        }
    }
}
