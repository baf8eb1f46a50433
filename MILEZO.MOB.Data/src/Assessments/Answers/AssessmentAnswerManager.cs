/*
 * Manages locally stored assessment answers on top of the local-changes model manager base, scoped
 * to farms. It supplies the property list that generic code uses to read and write answer fields,
 * and a lookup of answers by group. Its farm-context wrappers route create, update, delete and
 * query calls through the farm currently chosen in application settings. The assessment and
 * question managers are handed to the properties that resolve referenced objects.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Assessments.Answers.Properties;
using MILEZO.MOB.Data.Assessments.Questions;
using MILEZO.MOB.Data.Assessments.QuestionSelections;
using MILEZO.MOB.Data.Property.Common;
using System.Linq;
using SQLite;

namespace MILEZO.MOB.Data.Assessments.Answers
{
    public class AssessmentAnswerManager : BaseLocalChangesModelManager<AssessmentAnswer>, IFarmContextModelManager<AssessmentAnswer>
    {
        /// <summary>
        /// Read on every farm-context call, so the selected farm is taken at call time rather than
        /// at construction.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        private readonly AssessmentManager mAssessmentManager;
        private readonly AssessmentQuestionManager mAssessmentQuestionManager;
        private readonly AssessmentQuestionSelectionManager mAssessmentQuestionSelectionManager;
        public AssessmentAnswerManager(ISyncService dataSyncService, IDatabaseService dbService, ApplicationSettings appSettings,
            FarmTimeZoneHelper farmTimeZoneHelper, AssessmentManager assessmentManager, AssessmentQuestionManager assessmentQuestionManager,
            AssessmentQuestionSelectionManager assessmentQuestionSelectionManager)
            : base(dataSyncService, dbService)
        {
            mAppSettings = appSettings;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            mAssessmentManager = assessmentManager;
            mAssessmentQuestionManager = assessmentQuestionManager;
            mAssessmentQuestionSelectionManager = assessmentQuestionSelectionManager;
            // ResourceType equals the resource path passed to the base by
            // AssessmentAnswerApiManager.
            PluginType = "AssessmentCore";
            UiPluginType = "AssessmentCore";
            ResourceType = "assessments/answers";
        }

        /// <summary>
        /// Returns new property instances on each call, so callers never share property state. The
        /// assessment and question id properties get managers to resolve the referenced objects.
        /// The created and modified times use the farm time zone helper.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>
            {
                new IdProperty<AssessmentAnswer>(),
                new AssessmentIdProperty(mAssessmentManager),
                new QuestionIdProperty(mAssessmentQuestionManager),
                new QuestionSelectionIndexProperty(),
                new AnswerGroupIdProperty(),
                new NotesProperty(),
                new CreatedTimeProperty<AssessmentAnswer>(mFarmTimeZoneHelper),
                new ModifiedTimeProperty<AssessmentAnswer>(mFarmTimeZoneHelper),
            };
        }

        /// <summary>
        /// Does not filter by farm, so answers from every farm that share the group id are
        /// returned.
        /// </summary>
        public List<AssessmentAnswer> GetDataByGroup(DatabaseUnitOfWork readableDb, string groupId)
        {
            return GetAllQuery(readableDb).Where(i => i.GroupId == groupId).ToList();
        }

        #region Farm Context
        /// <summary>
        /// Returns the query unexecuted, so callers can add further conditions before it runs
        /// against the database.
        /// </summary>
        public TableQuery<AssessmentAnswer> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            return GetAllQuery(readableDb)
                .Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        /// <summary>
        /// Each CreateBySelectedFarm, UpdateBySelectedFarm and DeleteBySelectedFarm overload
        /// forwards to the matching base method and passes the selected farm as the farm argument.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, AssessmentAnswer model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<AssessmentAnswer> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId, List<IObjProperty> propertyList)
        {
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objId);
        }

        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            return Delete(writableDb, mAppSettings.SelectedFarm, objIdList);
        }

        /// <summary>
        /// Deletes rows whose FarmId equals contextId from both the main and the merged connection.
        /// It returns the sum of rows removed: for example, 3 in Db plus 2 in MergedDb gives 5.
        /// </summary>
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            return writableDb.Db.Connection.Table<AssessmentAnswer>().Delete(x => x.FarmId == contextId) +
                   writableDb.MergedDb.Connection.Table<AssessmentAnswer>().Delete(x => x.FarmId == contextId);
        }
        #endregion
    }
}
