/*
 * Manages answer groups stored on the device. Reads, creates, updates and deletes are scoped to
 * the farm that ApplicationSettings.SelectedFarm holds when each call runs. GetPropertyList
 * exposes the id, the linked assessment, the animal weight and the created and modified times,
 * with the weight's unit taken from settings. GetDataByAssessment finds the groups linked to one
 * assessment, and DeleteAllByContext clears a whole farm from both stores of a unit of work.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using SQLite;
using MOB.Common.DB;
using MILEZO.Shared.Core;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Assessment.Web.Answer;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Assessments.AnswerGroups.Properties;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Locations;

namespace MILEZO.MOB.Data.Assessments.AnswerGroups {
    public class AnswerGroupManager: BaseLocalChangesModelManager<AnswerGroup>, IFarmContextModelManager<AnswerGroup> {
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        private readonly AssessmentManager mAssessmentManager;

        #region Constructors

        public AnswerGroupManager(
            ISyncService dataSyncService, 
            IDatabaseService dbService,
            ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper, 
            LocationManager locationManager,
            AssessmentManager assessmentManager) : base(dataSyncService, dbService) {
            mAppSettings = appSettings;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            mAssessmentManager = assessmentManager;

            PluginType = "AssessmentCore";
            UiPluginType = "AssessmentCore";
            ResourceType = "assessments/answergroups";
        }

        #endregion

        #region methods
        /// <summary>
        /// Each call builds new property objects; AnimalWeightProperty reads the unit system from
        /// settings when it is initialized, not when this list is built.
        /// </summary>
        public override List<IObjProperty> GetPropertyList() {
            return new List<IObjProperty>() {
                new IdProperty<AnswerGroup>(),
                new AssessmentIdProperty(mAssessmentManager),
                new AnimalWeightProperty(mAppSettings),
                new CreatedTimeProperty<AnswerGroup>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<AnswerGroup>(mFarmTimeZoneHelper),
            };
        }
        
        /// <summary>
        /// Returns a query that can still be filtered further; it runs only when the caller
        /// enumerates it.
        /// </summary>
        public TableQuery<AnswerGroup> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb) {
            return GetAllQuery(readableDb).Where(
                x => (x.FarmId == mAppSettings.SelectedFarm));
        }

        /// <summary>
        /// The Create, Update and Delete wrappers below only fill in the selected farm and leave
        /// all the work to the base methods.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, 
                                                     string objId,
                                                     List<IObjProperty> propertyList) {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, AnswerGroup model) {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<AnswerGroup> models) {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, 
                                                     string objId, 
                                                     List<IObjProperty> propertyList) {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, String objId) {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<String> objIdList) {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        /// <summary>
        /// Deletes answer groups with FarmId equal to contextId from the Db store and then from
        /// MergedDb, and returns the total; for example, 4 plus 0 rows gives 4.
        /// </summary>
        public Int32 DeleteAllByContext(DatabaseUnitOfWork writableDb, String contextId) {
            return writableDb.Db.Connection.Table<AnswerGroup>().Delete(x => x.FarmId == contextId) +
                writableDb.MergedDb.Connection.Table<AnswerGroup>().Delete(x => x.FarmId == contextId);
        }

        /// <summary>
        /// Not limited to the selected farm: it matches only on AssessmentId, and returns an empty
        /// list when no group refers to that assessment.
        /// </summary>
        public List<AnswerGroup> GetDataByAssessment(DatabaseUnitOfWork readableDb, string assessmentId) {
            return GetAllQuery(readableDb).Where(i => i.AssessmentId == assessmentId).ToList();
        }
        #endregion
    }
}
