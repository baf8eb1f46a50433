/*
 * Local-data manager for egg curve points, registered as the "curveprofiles/eggvalues" resource.
 * It reads a profile's stored points and expands them into day-by-day values through
 * CurveEggValueInterpolator. It also deletes a farm's rows from both the main and merged
 * databases, and it exposes no editable properties.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.CurveProfiles.EggValues
{
    public class CurveEggValueManager : BaseLocalChangesModelManager<CurveEggValue>
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public CurveEggValueManager(
            ISyncService dataSyncService,
            IDatabaseService dbService,
            FarmTimeZoneHelper farmTimeZoneHelper,
            ApplicationSettings appSettings) : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            PluginType = "MainCore";
            UiPluginType = "MainCore";
            ResourceType = "curveprofiles/eggvalues";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            var list = new List<IObjProperty>();
            return list;
        }

        /// <summary>
        /// Only stored (non-auto) points are read, sorted by day as the interpolator's range lookup
        /// requires; the returned list also contains generated IsAuto entries. Null bounds leave
        /// that side open.
        /// </summary>
        public List<CurveEggValue> GetDataByProfileAndDayRange(DatabaseUnitOfWork readableDb, string curveProfileId,
            int? fromDay = null, int? toDay = null)
        {
            return CurveEggValueInterpolator.InterpolateDayRange(
                GetAllQuery(readableDb).Where(x => x.CurveProfileId == curveProfileId && x.IsAuto == false).OrderBy(x => x.Day).ToList(),
                fromDay, toDay);
        }

        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // Returns the total deleted from both databases, so a row present in each is counted
            // twice.
            return writableDb.Db.Connection.Table<CurveEggValue>().Delete(x => x.FarmId == contextId) +
                writableDb.MergedDb.Connection.Table<CurveEggValue>().Delete(x => x.FarmId == contextId);
        }
    }
}
