/*
 * Scopes the change-tracking base manager's assessment data to a farm. Most reads and writes pass
 * the farm currently held in the application settings to the base methods, while the context
 * delete takes the farm id as an argument. The constructor hands the sync and database services to
 * the base and keeps the helpers the property list needs. The property list builds its time
 * properties with the farm time zone helper and looks up location and question group choices
 * through their managers.
 */
using MILEZO.MOB.Data.Assessments.Properties;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;
using SQLite;
using System.Collections.Generic;
using System.Linq;
using Common = MILEZO.MOB.Data.Property.Common;

namespace MILEZO.MOB.Data.Assessments
{
    /// <summary>
    /// Manages the local assessment records of a farm. Creates, updates and deletes are recorded as
    /// changes for sync.
    /// </summary>
    public class AssessmentManager : BaseLocalChangesModelManager<Assessment>, IFarmContextModelManager<Assessment>
    {
        /// <summary>
        /// SelectedFarm is read from these settings on each call, so switching farms takes effect
        /// without recreating the manager.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        /// <summary>
        /// Shared by all four time properties in the property list: activity, hatch, created and
        /// modified.
        /// </summary>
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        private readonly LocationManager mLocationManager;
        private readonly QuestionGroups.AssessmentQuestionGroupManager mAssessmentQuestionGroupManager;

        public AssessmentManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper, LocationManager locationManager, 
            QuestionGroups.AssessmentQuestionGroupManager assessmentQuestionGroupManager) : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            mLocationManager = locationManager;
            mAssessmentQuestionGroupManager = assessmentQuestionGroupManager;
            // The plugin and UI plugin types hold the same value, and all three are set before the
            // constructor returns.
            PluginType = "AssessmentCore";
            UiPluginType = "AssessmentCore";
            ResourceType = "assessments";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            // The location and question group properties get their managers so they can look up
            // the choices that can be selected. Only production locations are offered.
            return new List<IObjProperty>
            {
                new global::MILEZO.MOB.Data.Property.Common.IdProperty<Assessment>(),
                new NameProperty(),
                new ActivityTickProperty(mFarmTimeZoneHelper),
                new LocationProperty(mLocationManager, ProductionType.Production),
                new HatchTickProperty(mFarmTimeZoneHelper),
                new OptionProperty(),
                new GenderProperty(false),
                new SampleCountProperty(),
                new CommentProperty(),
                new QuestionGroupIdProperty(mAssessmentQuestionGroupManager),
                new global::MILEZO.MOB.Data.Property.Common.CreatedTimeProperty<Assessment>(mFarmTimeZoneHelper),
                new global::MILEZO.MOB.Data.Property.Common.ModifiedTimeProperty<Assessment>(mFarmTimeZoneHelper),
            };
        }

        #region DAL

        /// <summary>
        /// The query is deferred, so nothing is read until it is enumerated, and callers can add
        /// more filters or ordering before that.
        /// </summary>
        public TableQuery<Assessment> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            // The selected farm is read when the query runs.
            return GetAllQuery(readableDb).Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            List<IObjProperty> propertyList)
        {
            // Every write below is tied to the farm that is selected at the time of the call.
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, Assessment model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        /// <summary>
        /// Passes the whole list to the base Create in one call and gets back a single change info,
        /// while the list delete overload returns one list.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<Assessment> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            List<IObjProperty> propertyList)
        {
            // Changes the record named by objId under the selected farm, using the values carried
            // in the property list.
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            // Returns a list of change infos from the base, unlike the list create, which returns
            // a single one.
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        /// <summary>
        /// The contextId is matched against FarmId, and the selected farm is ignored here. For
        /// example, 3 rows removed from the main database and 2 from the merged one return 5.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // Clears the context from both the main and the merged database. The sum is the total
            // number of rows removed.
            return writableDb.Db.Connection.Table<Assessment>().Delete(x => x.FarmId == contextId)
                + writableDb.MergedDb.Connection.Table<Assessment>().Delete(x => x.FarmId == contextId);
        }

        #endregion
    }
}
