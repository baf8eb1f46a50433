/*
 * Builds and saves the edit form for one assessment: it loads or creates the model, assembles the
 * editable properties, and writes changes back in a single writable unit of work. GetData returns
 * the model together with properties from GetPropertiesWithData. The UI then reports edits through
 * HandleOnPropertyChanged, which marks fields dirty, and finally calls SetData to create or update
 * the record. SaveInstanceState and RestoreInstanceState round-trip the model as JSON and rebuild
 * the properties so they bind to the restored object. Database work runs inside PerformTask on the
 * medium-priority scheduler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Assessments;
using MILEZO.MOB.Data.Assessments.Answers;
using MILEZO.MOB.Data.Assessments.Properties;
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.Assessments.Core.Error;
using MILEZO.MOB.Plugins.Assessments.Core.Infos.Properties;
using MILEZO.MOB.Plugins.Assessments.Core.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Error;
using MOB.Common.Data.Helper;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using Newtonsoft.Json;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.Assessments.Core.Infos
{
    public class AssessmentInfoController : CoreController
    {
        private readonly IDatabaseService mDbService;

        private readonly ApplicationSettings mAppSettings;
        private readonly AssessmentAnswerManager mAnswerManager;
        private readonly AssessmentManager mManager;
        private readonly MILEZO.MOB.Data.Assessments.AnswerGroups.AnswerGroupManager mAnswerGroupManager;
        private readonly MILEZO.MOB.Data.Assessments.QuestionGroups.AssessmentQuestionGroupManager mQuestionGroupManager;
        private readonly LocationManager mLocationManager;
        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        public string Title { get; private set; }

        public AssessmentInfoController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            AssessmentManager manager, AssessmentAnswerManager answerManager, MILEZO.MOB.Data.Assessments.AnswerGroups.AnswerGroupManager answerGroupManager, MILEZO.MOB.Data.Assessments.QuestionGroups.AssessmentQuestionGroupManager questionGroupManager, LocationManager locationManager, FarmTimeZoneHelper farmTimeZoneHelper, ApplicationSettings appSettings) : 
            base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
            mManager = manager;
            mAnswerManager = answerManager;
            mAnswerGroupManager = answerGroupManager;
            mQuestionGroupManager = questionGroupManager;
            mLocationManager = locationManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            Title = AssessmentStrings.Info_Title;
        }

        /// <summary>
        /// An empty or null id means add mode, so a new assessment is created for the selected farm
        /// with 50 samples and the current UTC time as its activity tick. Otherwise the assessment
        /// is read from the database. The same empty-id test sets the add-mode flag for the
        /// properties.
        /// </summary>
        public Task<MilezoEventArgs<ModelData<Assessment>>> GetData(string assessmentId = null)
        {
            return PerformTask("AssessmentInfoController.GetData", ct =>
            {
                Assessment assessment = null;

                if(string.IsNullOrEmpty(assessmentId))
                {
                    assessment = new Assessment
                    {
                        FarmId = mAppSettings.SelectedFarm,

                        SampleCount = 50,
                        ActivityTick = DateTime.UtcNow.Ticks
                    };
                }
                else
                {
                    using(var uow = mDbService.CreateReadable())
                    {
                        assessment = mManager.GetData(uow, assessmentId);
                        mAnswerGroupManager.GetData(uow, assessmentId);
                    }
                }

                var retVal = new ModelData<Assessment>
                {
                    Model = assessment,
                    Properties = GetPropertiesWithData(assessment, string.IsNullOrEmpty(assessmentId))
                };

                return PackageTaskResult(retVal);
            });
        }

        /// <summary>
        /// Returns validation errors without touching the database. Every later error path rolls
        /// back before returning, and each success path commits only after the create or update has
        /// finished.
        /// </summary>
        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<Assessment> data, bool isAddMode)
        {
            return PerformTask("AssessmentInfoController.SetData", ct =>
            {
                var error = data.Validate();
                if(error != null)
                {
                    return PackageTaskError<MasterChangeInfo>(error);
                }

                using var uow = mDbService.CreateWritable(true);
                var location = mLocationManager.GetData(uow, data.Model.LocationId);
                if (location == null)
                {
                    uow.Rollback();
                    error = new AssessmentErrorHelper().GetMobErrorInfo(AssessmentErrorCode.IncorrectLocationError, MobErrorType.Error);
                    return PackageTaskError<MasterChangeInfo>(error);
                }
                // The location must have a production type, because reading Value on a null
                // production type throws InvalidOperationException. The question group is chosen
                // from the groups for that type, preferring the current locale and falling back to
                // en-US; with neither, saving fails with QuestionGroupNotAvailableError.
                var questions = mQuestionGroupManager.GetDataByProductionType(uow, location.ProductionType.Value);
                var question = questions.FirstOrDefault(i => i.Language == LocaleHelper.CurrentLocale);
                if(question == null)
                {
                    question = questions.FirstOrDefault(i => i.Language == "en-US");
                    if(question == null)
                    {
                        uow.Rollback();
                        error = new AssessmentErrorHelper().GetMobErrorInfo(AssessmentErrorCode.QuestionGroupNotAvailableError, MobErrorType.Error);
                        return PackageTaskError<MasterChangeInfo>(error);
                    }
                }
                // The group is assigned on every save, so an update can move the assessment to a
                // different question group if the location or locale has changed.
                data.Model.QuestionGroupId = question.Id;
                if (isAddMode)
                {
                    var changeInfo = mManager.CreateBySelectedFarm(uow, data.Model);
                    uow.Commit();
                    return PackageTaskResult(changeInfo);
                }
                else
                {
                    // Only dirty properties are sent to the update, which is why
                    // HandleOnPropertyChanged has to mark HatchTick dirty.
                    var changeInfo = mManager.UpdateBySelectedFarm(uow, data.Model.Id, data.GetDirtyProperties());
                    uow.Commit();
                    return PackageTaskResult(changeInfo);
                }

            });
        }

        /// <summary>
        /// Builds a fresh property list bound to obj, then calls Initialize on each property once
        /// all of them exist.
        /// </summary>
        public List<IObjProperty> GetPropertiesWithData(Assessment obj, bool isAddMode)
        {
            // In edit mode the sample count may not go below the number of distinct answer groups
            // already recorded. For example, answers in groups A, A and B give a count of 2, so
            // Min becomes 2; with no answers, Min stays 1.
            int min = 1;
            if(!isAddMode)
            {
                using(var uow = mDbService.CreateReadable())
                {
                    var count = mAnswerManager.GetAllQuery(uow).Where(x => x.AssessmentId == obj.Id).GroupBy(answer => answer.GroupId).Count();
                    if(count > 0)
                    {
                        min = count;
                    }
                }
            }

            var properties = new List<IObjProperty>();

            properties.Add(new NameProperty
            {
                Obj = obj
            });
            properties.Add(new LocationProperty(mLocationManager, ProductionType.ChickenBreeder)
            {
                Obj = obj,
            });
            properties.Add(new ActivityTickProperty(mFarmTimeZoneHelper)
            {
                Obj = obj,
            });
            properties.Add(new SampleCountProperty
            {
                Obj = obj,
                Min = min,
            });
            properties.Add(new HatchTickProperty(mFarmTimeZoneHelper)
            {
                Obj = obj
            });
            properties.Add(new AnimalAgeProperty(mFarmTimeZoneHelper)
            {
                Obj = obj
            });
            
            // The option can be chosen only when the assessment is created and is read-only
            // afterwards.
            properties.Add(new OptionProperty
            {
                Obj = obj,
                Metadata = {ReadOnly = !isAddMode}
            });

            // Gender stays visible when the location cannot be found, such as before one is
            // picked. It is hidden only for a known location whose production type is not
            // ChickenBreeder.
            var showGender = true;
            using (var uow = mDbService.CreateReadable())
            {
                var location = mLocationManager.GetData(uow, obj.LocationId);
                if (location != null)
                {
                    showGender = location.ProductionType == (int)ProductionType.ChickenBreeder;
                }
            }

            properties.Add(new GenderProperty(showGender) { Obj = obj});

            properties.Add(new CommentProperty
            {
                Obj = obj,
            });

            foreach(var i in properties)
            {
                i.Initialize();
            }

            return properties;
        }

        /// <summary>
        /// Hatch date and animal age are two views of the same stored HatchTick. A change to either
        /// one returns the other's id so the UI can refresh it, and in both cases HatchTick is
        /// marked dirty so that SetData saves it.
        /// </summary>
        public List<string> HandleOnPropertyChanged(string propertyMetaId, ModelData<Assessment> data)
        {
            var retList = new List<string>();
            
            if(propertyMetaId == HatchTickProperty.METADATA_ID)
            {
                retList.Add(AnimalAgeProperty.METADATA_ID);

                data.SetDirty(HatchTickProperty.METADATA_ID);
            }
            else if(propertyMetaId == AnimalAgeProperty.METADATA_ID)
            {
                retList.Add(HatchTickProperty.METADATA_ID);
                data.SetDirty(HatchTickProperty.METADATA_ID);
            }

            return retList;
        }

        public string SaveInstanceState(ModelData<Assessment> data)
        {
            return ObjectToJsonExtensions.Serialize(data);
        }

        /// <summary>
        /// The properties are rebuilt rather than taken from the JSON so that each one's Obj points
        /// at the deserialized model.
        /// </summary>
        public ModelData<Assessment> RestoreInstanceState(string value, bool isAddMode)
        {
            var retVal = ObjectToJsonExtensions.Deserialize<ModelData<Assessment>>(value);
            retVal.Properties = GetPropertiesWithData(retVal.Model, isAddMode);
            return retVal;
        }
    }
}
