/*
 * Gives local access to liveability curve values under the "curveprofiles/liveabilities" resource
 * type. GetDataByProfileAndDayRange loads a profile's rows that have IsAuto false, sorted by day.
 * It passes them with the optional day bounds to CurveLiveabilityInterpolator.InterpolateDayRange
 * and returns that result unchanged. DeleteAllByContext removes a farm's rows from both
 * connections.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.CurveProfiles.Liveabilities
{
    public class CurveLiveabilityManager : BaseLocalChangesModelManager<CurveLiveability>
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public CurveLiveabilityManager(ISyncService dataSyncService, IDatabaseService dbService,
            FarmTimeZoneHelper farmTimeZoneHelper, ApplicationSettings appSettings)
            : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            PluginType = "MainCore";
            UiPluginType = "MainCore";
            ResourceType = "curveprofiles/liveabilities";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>();
        }

        public List<CurveLiveability> GetDataByProfileAndDayRange(DatabaseUnitOfWork readableDb, string curveProfileId, int? fromDay = null,
            int? toDay = null)
        {
            // Get manual data
            var manuals = GetAllQuery(readableDb)
                .Where(x => x.CurveProfileId == curveProfileId && x.IsAuto == false)
                .OrderBy(x => x.Day)
                .ToList();

            // Null fromDay or toDay values are forwarded as they are, so the interpolator alone
            // decides how an open bound is handled.
            return CurveLiveabilityInterpolator.InterpolateDayRange(manuals, fromDay, toDay);
        }

        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // Returns the combined number of rows removed from Db and MergedDb whose FarmId equals
            // contextId.
            var count = 0;
            count += writableDb.Db.Connection.Table<CurveLiveability>().Delete(x => x.FarmId == contextId);
            count += writableDb.MergedDb.Connection.Table<CurveLiveability>().Delete(x => x.FarmId == contextId);
            return count;
        }
        
    }
}
