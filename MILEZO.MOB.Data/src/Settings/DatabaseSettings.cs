/*
 * Settings store over DatabaseSettingTable rows keyed by DatabaseSettingType, adding nothing.
 */
using MILEZO.MOB.Data.Settings.Tables;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.DB.Tables;

namespace MILEZO.MOB.Data.Settings
{
	public class DatabaseSettings : BaseSetting<DatabaseSettingTable, DatabaseSettingType>
	{
	}
}
