using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Data.CurveProfiles.FeedValues
{
    /// <summary>
    /// Handles the local feed value rows of curve profiles. Every read passes through the
    /// interpolator, so callers get filled day rows and never the raw points alone.
    /// </summary>
    public class CurveFeedValueManager : BaseLocalChangesModelManager<CurveFeedValue>
    {
        #region fields
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        #endregion
        #region constructor

        public CurveFeedValueManager(ISyncService dataSyncService, IDatabaseService dbService, FarmTimeZoneHelper farmTimeZoneHelper, ApplicationSettings appSettings)
            : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            PluginType = "MainCore";
            UiPluginType = "MainCore";
            ResourceType = "curveprofiles/feedvalues";
        }
        #endregion


        #region API
        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>
            {};
        }
        #endregion API

        #region Custom Method
        /// <summary>
        /// Get data by profile and day range.
        /// Extrapolate non-existing values after fromDay or before toDay
        /// </summary>
        /// <param name="readableDb"></param>
        /// <param name="curveProfileId"></param>
        /// <param name="fromDay"></param>
        /// <param name="toDay"></param>
        /// <returns></returns>
        public List<CurveFeedValue> GetDataByProfileAndDayRange(DatabaseUnitOfWork readableDb, string curveProfileId, int? fromDay = null, int? toDay = null)
        {
            // Only hand-entered rows are passed in, so stored generated rows are never treated as
            // points.
            var feedValues = GetAllQuery(readableDb).Where(x => x.CurveProfileId == curveProfileId && x.IsAuto == false).ToList();
            return CurveFeedValueInterpolator.InterpolateDayRange(readableDb, feedValues, fromDay, toDay);
        }
        
        /// <summary>
        /// Get data by Feed curve and day range.
        /// Extrapolate non-existing values after fromDay or before toDay
        /// </summary>
        /// <param name="readableDb"></param>
        /// <param name="feedCurveId"></param>
        /// <param name="fromDay"></param>
        /// <param name="toDay"></param>
        /// <returns></returns>
        public List<CurveFeedValue> GetDataByFeedCurveAndDayRange(DatabaseUnitOfWork readableDb, string feedCurveId, int? fromDay = null, int? toDay = null)
        {
            var feedValues = GetAllQuery(readableDb).Where(x => x.FeedCurveId == feedCurveId && x.IsAuto == false).ToList();
            return CurveFeedValueInterpolator.InterpolateDayRange(readableDb, feedValues, fromDay, toDay);
        }

        /// <summary>
        /// Delete all data in relation to a specified context
        /// </summary>
        /// <param name="writableDb"></param>
        /// <param name="contextId"></param>
        /// <returns></returns>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // Both the main store and the merged store are cleared, and the returned count is the
            // sum of both deletions.
            return writableDb.Db.Connection.Table<CurveFeedValue>().Delete(x => x.FarmId == contextId) +
                   writableDb.MergedDb.Connection.Table<CurveFeedValue>().Delete(x => x.FarmId == contextId);
        }
        #endregion Custom Method
    }
}
