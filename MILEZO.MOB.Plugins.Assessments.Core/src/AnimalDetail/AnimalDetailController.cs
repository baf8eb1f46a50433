/*
 * Loads and saves one answer group of an assessment for an animal detail screen, and presents its
 * answers as a list of editable properties. GetData takes the model from a group the caller passes
 * in, from the database, or from a new blank group, and then builds its properties through
 * GetPropertiesWithData. SetData validates the edited data and writes it back in a writable unit
 * of work. SaveInstanceState and RestoreInstanceState send the data through a serialized string,
 * and the property list is rebuilt on restore. GetData and SetData run their work through
 * PerformTask on the medium-priority scheduler.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Assessments;
using MILEZO.MOB.Data.Assessments.AnswerGroups;
using MILEZO.MOB.Data.Assessments.AnswerGroups.Properties;
using MILEZO.MOB.Data.Assessments.Properties;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;
using MOB.Common;
using MOB.Common.Data;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Assessments.Core.AnimalDetail
{
    public class AnimalDetailController : CoreController
    {
        #region Fields

        private readonly IDatabaseService mDbService;
        private readonly ApplicationSettings mAppSettings;
        private readonly AnswerGroupManager mManager;
        private readonly AssessmentManager mAssessmentManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
        private readonly AnswerGroupManager mAnswerGroupManager;

        #endregion Fields

        #region Properties

        public string Title { get; private set; }

        #endregion Properties

        #region Constructors

        public AnimalDetailController(
            ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            AnswerGroupManager manager,
            AssessmentManager assessmentManager,
            FarmTimeZoneHelper farmTimeZoneHelper,
            ApplicationSettings appSettings,
            AnswerGroupManager answerGroupManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mManager = manager;
            mAssessmentManager = assessmentManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            mAnswerGroupManager = answerGroupManager;
            // Title is set once here to the animal weight menu string and can only change inside
            // this class.
            Title = AssessmentStrings.QuestionRightMenu_AnimalWeight;
        }

        #endregion Constructors

        #region Public Methods

        public Task<MilezoEventArgs<ModelData<AnswerGroup>>> GetData(int animalIdx, string answerGroupId = null, string assessmentId = null, AnswerGroup answerGroup = null)
        {
            return PerformTask("AnimalDetailController.GetData", (ct) =>
            {
                AnswerGroup model = null;
                // A supplied answerGroup is used only when answerGroupId is non-empty; when the id
                // is empty it is ignored and a new group is built below.
                if (!string.IsNullOrEmpty(answerGroupId))
                {
                    if (answerGroup != null)
                    {
                        model = answerGroup;
                    }
                    else
                    {
                        using (var unitOfWork = mDbService.CreateReadable())
                        {
                            model = mManager.GetData(unitOfWork, answerGroupId);
                        }
                    }
                }
                // Reached when no id was given or the database returned no group; the new, unsaved
                // group carries the given id and assessmentId.
                if (model == null)
                {
                    model = new AnswerGroup
                    {
                        Id = answerGroupId,
                        AssessmentId = assessmentId
                    };
                }
                ModelData<AnswerGroup> data = new ModelData<AnswerGroup>()
                {
                    Model = model,
                };
                // An empty answerGroupId marks add mode.
                data.Properties = GetPropertiesWithData(model, string.IsNullOrEmpty(answerGroupId), animalIdx);

                return PackageTaskResult(data);
            });
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<AnswerGroup> data, bool isAddMode)
        {
            return PerformTask("AnimalDetailController.SetData", (ct) =>
            {
                // Validation runs before any database access; on failure the error is returned and
                // nothing is written.
                MobErrorInfo error = data.Validate();
                if (error != null)
                {
                    return PackageTaskError<MasterChangeInfo>(error);
                }

                MasterChangeInfo masterChangeInfo;
                using (var unitOfWork = mDbService.CreateWritable(true))
                {
                    // Add mode creates the group from the whole model, while edit mode sends only
                    // the changed properties, keyed by the model's Id. Each branch commits before
                    // packaging the change info.
                    if (isAddMode)
                    {
                        masterChangeInfo = mManager.CreateBySelectedFarm(unitOfWork, data.Model);
                        unitOfWork.Commit();
                        return PackageTaskResult(masterChangeInfo);
                    }
                    else
                    {
                        masterChangeInfo = mManager.UpdateBySelectedFarm(unitOfWork, data.Model.Id, data.GetDirtyProperties());
                        unitOfWork.Commit();
                        return PackageTaskResult(masterChangeInfo);
                    }
                }
            });
        }

        /// <summary>
        /// Gets the answer group's property list initialized for obj. It relabels the animal weight
        /// property's display category with the animal number string formatted with animalIdx (e.g.
        /// 3), then calls Initialize on every property, so the new category is already set when
        /// each property initializes.
        /// </summary>
        public List<IObjProperty> GetPropertiesWithData(AnswerGroup obj, bool isAddMode, int animalIdx)
        {
            var properties = mAnswerGroupManager.GetPropertyListAndInit(obj);
            foreach (var prop in properties)
            {
                if (prop.Metadata.Id.Equals(AnimalWeightProperty.METADATA_ID))
                {
                    prop.Metadata.DisplayCategory = string.Format(PropertyStrings.AssessmentPropertyName_AnimalNumber, animalIdx);
                }

                prop.Initialize();
            }
            return properties;
        }

        public string SaveInstanceState(ModelData<AnswerGroup> data)
        {
            return data.Serialize();
        }

        public ModelData<AnswerGroup> RestoreInstanceState(string value, bool isAddMode, int animalIdx)
        {
            // Only the serialized data is restored; the property list is rebuilt from the restored
            // model so the labels use the current animalIdx.
            ModelData<AnswerGroup> data = value.Deserialize<ModelData<AnswerGroup>>();
            data.Properties = GetPropertiesWithData(data.Model, isAddMode, animalIdx);
            return data;
        }

        #endregion Public Methods
    }
}
