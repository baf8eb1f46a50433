/*
 * Offers local queries and deletion for light curve values under the "curveprofiles/lightvalues"
 * resource type. GetDataByProfileQuery narrows the base GetAllQuery to one profile and returns the
 * query unevaluated. DeleteAllByContext removes a farm's rows from both connections.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;
using SQLite;

namespace MILEZO.MOB.Data.CurveProfiles.LightValues
{
    public class CurveLightValueManager : BaseLocalChangesModelManager<CurveLightValue>
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public CurveLightValueManager(ISyncService dataSyncService, IDatabaseService dbService,
            FarmTimeZoneHelper farmTimeZoneHelper, ApplicationSettings appSettings)
            : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            PluginType = "MainCore";
            UiPluginType = "MainCore";
            ResourceType = "curveprofiles/lightvalues";            
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // No object properties are exposed, and each call returns a new empty list.
            return new List<IObjProperty>();
        }

        public TableQuery<CurveLightValue> GetDataByProfileQuery(DatabaseUnitOfWork readableDb, string curveProfileId, int? day = null)
        {
            // Without a day, every day of the profile matches. With a day, only that day's rows
            // match, so day 7 returns just the day-7 rows.
            if (!day.HasValue)
            {
                return GetAllQuery(readableDb).Where(x => x.CurveProfileId == curveProfileId);
            }
            return GetAllQuery(readableDb).Where(x => x.CurveProfileId == curveProfileId && x.Day == day);
        }
        
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // contextId is matched against FarmId, and the result sums both connections: 3 rows in
            // Db and 3 in MergedDb return 6.
            var count = 0;
            count += writableDb.Db.Connection.Table<CurveLightValue>().Delete(x => x.FarmId == contextId);
            count += writableDb.MergedDb.Connection.Table<CurveLightValue>().Delete(x => x.FarmId == contextId);
            return count;
        }
        
    }
}
