/*
 * Local-data manager for feed curve entries, registered as the "curveprofiles/feeds" resource. It
 * builds queries for one profile's entries, optionally narrowed by gender, and deletes a farm's
 * rows from both the main and merged databases. It exposes no editable properties.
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

namespace MILEZO.MOB.Data.CurveProfiles.Feeds
{
    public class CurveFeedManager : BaseLocalChangesModelManager<CurveFeed>
    {
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public CurveFeedManager(
            ISyncService dataSyncService,
            IDatabaseService dbService,
            FarmTimeZoneHelper farmTimeZoneHelper,
            ApplicationSettings appSettings) : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            PluginType = "MainCore";
            UiPluginType = "MainCore";
            ResourceType = "curveprofiles/feeds";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            var list = new List<IObjProperty>();
            return list;
        }

        /// <summary>
        /// Returns an unexecuted TableQuery, so callers can add filters or ordering before it runs.
        /// A null gender matches all genders; otherwise the enum's integer value is compared with
        /// the stored int column.
        /// </summary>
        public SQLite.TableQuery<CurveFeed> GetDataByProfileQuery(DatabaseUnitOfWork readableDb, string curveProfileId,
            Gender? gender = null)
        {
            return gender == null
                ? GetAllQuery(readableDb).Where(x => x.CurveProfileId == curveProfileId)
                : GetAllQuery(readableDb).Where(x => x.CurveProfileId == curveProfileId && x.Gender == (int)gender);
        }

        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // Returns the total deleted from both databases, so a row present in each is counted
            // twice.
            return writableDb.Db.Connection.Table<CurveFeed>().Delete(x => x.FarmId == contextId) +
                writableDb.MergedDb.Connection.Table<CurveFeed>().Delete(x => x.FarmId == contextId);
        }
    }
}
