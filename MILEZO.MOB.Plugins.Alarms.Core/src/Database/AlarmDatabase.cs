/*
 * Creates or upgrades the AlarmInfo table in both the merged and the plain database of a writable
 * unit of work; it does not commit, so the caller must.
 */
using MILEZO.MOB.Data.Alarms;
using MILEZO.MOB.Data.Locations;
using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.Alarms.Core.Database
{
	public static class AlarmDatabase
	{
		/// <summary>
		/// Initialize alarm plugin database
		/// </summary>
		/// <param name="writableDb"></param>
		public static void InitializeDatabase(DatabaseUnitOfWork writableDb)
		{
			writableDb.MergedDb.Connection.InitializeOrUpgrade<AlarmInfo>();
			writableDb.Db.Connection.InitializeOrUpgrade<AlarmInfo>();
		}
	}
}
