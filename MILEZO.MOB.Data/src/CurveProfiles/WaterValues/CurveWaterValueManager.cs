/*
 * Manages locally stored water-value curve points for the curveprofiles/watervalues resource. It
 * returns a profile's entered points filled out to one row per day through
 * CurveWaterValueInterpolator. It also removes a farm's rows from both the local and merged
 * stores.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.CurveProfiles.WaterValues
{
    public class CurveWaterValueManager: BaseLocalChangesModelManager<CurveWaterValue>
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public CurveWaterValueManager(ISyncService dataSyncService, IDatabaseService dbService, FarmTimeZoneHelper farmTimeZoneHelper, 
            ApplicationSettings appSettings) : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            PluginType = "MainCore";
            UiPluginType = "MainCore";
            ResourceType = "curveprofiles/watervalues";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>();
            // For now there's no property list for this model                        
        }

        public List<CurveWaterValue> GetDataByProfileAndDayRange(DatabaseUnitOfWork readableDb, string curveProfileId, int? fromDay = null, int? toDay = null)
        {
            // Only rows with IsAuto false are read, sorted by Day as the interpolator's bracketing
            // needs; the generated rows are rebuilt as new objects on each call.
            var allValues = GetAllQuery(readableDb)
                .Where(x => x.CurveProfileId == curveProfileId && x.IsAuto == false)
                .OrderBy(x => x.Day).ToList();

            return CurveWaterValueInterpolator.InterpolateDayRange(allValues, fromDay, toDay);
        }

        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // The result adds up the deletions from both stores, so a row present in each counts
            // twice; contextId is matched against FarmId.
            return writableDb.Db.Connection.Table<CurveWaterValue>().Delete(x => x.FarmId == contextId)
                + writableDb.MergedDb.Connection.Table<CurveWaterValue>().Delete(x => x.FarmId == contextId);
        }


    }/*End of CurveWaterValueManager*/
}/*End of namespace*/
