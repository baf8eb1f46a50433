/*
 * Local data manager for curve climate values, registered under the same resource type string that
 * the API manager uses. GetDataByProfileAndDayRange loads a profile's entered points, sorts them
 * by day and passes them to CurveClimateValueInterpolator to get one value per day.
 * DeleteAllByContext removes a farm's rows from both database connections.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;
using MOB.Common.Util;
using SQLite;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Data.CurveProfiles.ClimateValues
{
    public class CurveClimateValueManager : BaseLocalChangesModelManager<CurveClimateValue>
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public CurveClimateValueManager(
            ISyncService dataSyncService,
            IDatabaseService dbService,
            FarmTimeZoneHelper farmTimeZoneHelper,
            ApplicationSettings appSettings) 
            : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmTimeZoneHelper = farmTimeZoneHelper;

            PluginType = AppPlugin.MAIN;
            UiPluginType = AppPlugin.MAIN;
            ResourceType = "curveprofiles/climatevalues";
        }

        /// <summary>
        /// Returns an empty list, so this type exposes no property objects through this method.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            var result = new List<IObjProperty>();

            return result;
        }

        public List<CurveClimateValue> GetDataByProfileAndDayRange(DatabaseUnitOfWork readableDb, string curveProfileId, int? fromDay = null, int? toDay = null)
        {
            // Only rows with IsAuto false feed the interpolator, and sorting by Day meets its
            // ordering requirement.
            var allDataOrdered = GetAllQuery(readableDb).Where(x => x.CurveProfileId == curveProfileId && x.IsAuto == false)
                .OrderBy(x => x.Day)
                .ToList();

            var interpolatedData = CurveClimateValueInterpolator.InterpolateDayRange(allDataOrdered, fromDay, toDay);
  
            return interpolatedData;
        }

        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            var result = 0;

            // The return value is the sum of the rows deleted from Db and from MergedDb.
            result += writableDb.Db.Connection.Table<CurveClimateValue>().Delete(x => x.FarmId == contextId);
            result += writableDb.MergedDb.Connection.Table<CurveClimateValue>().Delete(x => x.FarmId == contextId);

            return result;
        }
    }
}
