/*
 * Loads and saves the dead-reason display setting and builds a fixed list of fourteen reason
 * properties bound to that model. GetData reads the stored UiSetting through UiSettingManager,
 * copies it into a DeadReasonSettingData and attaches the properties from GetPropertiesWithData.
 * RestoreInstanceState attaches a fresh list to a deserialized model in the same way. SetData
 * validates first, then either creates a setting for the selected farm or updates the existing
 * one, commits, and returns the resulting MasterChangeInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Settings.UiSettingData.DeadReasons;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Settings.UiSettingData.DeadReasons.Properties;

namespace MILEZO.MOB.Plugins.Main.Core.Farms.UiSettings.DeadReasons
{
    public class DeadReasonSettingController : CoreController
    {
        private readonly IDatabaseService mDbService;
        private readonly UiSettingManager mUiSettingManager;

        public string Title => MainStrings.DeadReasonSetting_Title;

        /// <summary>
        /// Editing is tied to the CREATE_DELETE_FARM permission, which is checked again each time
        /// this property is read.
        /// </summary>
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.CREATE_DELETE_FARM);

        public DeadReasonSettingController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            UiSettingManager uiSettingManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            this.mDbService = dbService;
            this.mUiSettingManager = uiSettingManager;
        }

        public Task<MilezoEventArgs<ModelData<DeadReasonSettingData>>> GetData()
        {
            return PerformTask<MilezoEventArgs<ModelData<DeadReasonSettingData>>>("DeadReasonSettingController.GetData", (ct) =>
            {
                using (DatabaseUnitOfWork readableDb = this.mDbService.CreateReadable())
                {
                    // The setting is read and copied into a new model inside one read unit of
                    // work, which is disposed when the result is returned.
                    UiSetting uiSetting = this.mUiSettingManager.GetDeadReasonSettingData(readableDb);

                    DeadReasonSettingData deadReasonSettingData = new DeadReasonSettingData();
                    deadReasonSettingData.AssignValue(uiSetting);

                    ModelData<DeadReasonSettingData> data = new ModelData<DeadReasonSettingData>()
                    {
                        Model = deadReasonSettingData
                    };
                    data.Properties = GetPropertiesWithData(deadReasonSettingData);

                    return PackageTaskResult(data);
                }
            });
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<DeadReasonSettingData> data)
        {
            return PerformTask<MilezoEventArgs<MasterChangeInfo>>("DeadReasonSettingController.SetData", (ct) =>
            {
                // A validation error is returned before any writable unit of work is opened, so
                // nothing is written.
                MobErrorInfo errorInfo = data.Validate();
                if (errorInfo != null)
                    return PackageTaskError<MasterChangeInfo>(errorInfo);

                using (DatabaseUnitOfWork writableDb = this.mDbService.CreateWritable())
                {
                    UiSetting uiSetting = data.Model.ToUiSettingModel();

                    // IsAddNew chooses the path. A new setting is created for the selected farm;
                    // otherwise only the properties returned by GetPropertyListAndInit are updated
                    // on the row with uiSetting.Id. Each branch commits before it returns.
                    if (data.Model.IsAddNew)
                    {
                        var masterChangeInfo = this.mUiSettingManager.CreateBySelectedFarm(writableDb, uiSetting);
                        writableDb.Commit();

                        return PackageTaskResult(masterChangeInfo);
                    }
                    else
                    {
                        var propertyList = this.mUiSettingManager.GetPropertyListAndInit(uiSetting);
                        MasterChangeInfo masterChangeInfo = this.mUiSettingManager.UpdateBySelectedFarm(writableDb, uiSetting.Id, propertyList);
                        writableDb.Commit();

                        return PackageTaskResult(masterChangeInfo);
                    }
                }
            }
            );
        }

        /// <summary>
        /// Unlike the settings controller, this serializes only the model that is passed in.
        /// </summary>
        public string SaveInstanceState(DeadReasonSettingData data)
        {
            return data.Serialize();
        }

        public ModelData<DeadReasonSettingData> RestoreInstanceState(string value)
        {
            // Properties are not read from the saved string; they are rebuilt and bound to the
            // restored model.
            ModelData<DeadReasonSettingData> data = value.Deserialize<ModelData<DeadReasonSettingData>>();
            data.Properties = GetPropertiesWithData(data.Model);

            return data;
        }

        /// <summary>
        /// Builds a new list on each call, always in the same order of fourteen reasons. Each
        /// property gets its Obj before Initialize runs, which is the reverse of the order used in
        /// SettingController.InitializeProperties.
        /// </summary>
        public List<IObjProperty> GetPropertiesWithData(DeadReasonSettingData obj)
        {
            List<BaseObjProperty<DeadReasonSettingData>> propertyList = new List<BaseObjProperty<DeadReasonSettingData>>();
            propertyList.Add(new DeadProperty());
            propertyList.Add(new CardiacDeathProperty());
            propertyList.Add(new SuffocationProperty());
            propertyList.Add(new CrushedProperty());
            propertyList.Add(new PredatorProperty());
            propertyList.Add(new AbnormalProperty());
            propertyList.Add(new SmallProperty());
            propertyList.Add(new EmaciatedProperty());
            propertyList.Add(new CannibalismProperty());
            propertyList.Add(new LegProblemProperty());
            propertyList.Add(new DiarrheaProperty());
            propertyList.Add(new RespiratoryDiseasesProperty());
            propertyList.Add(new OtherDiseasesProperty());
            propertyList.Add(new OtherReasonsProperty());

            foreach (BaseObjProperty<DeadReasonSettingData> property in propertyList)
            {
                property.Obj = obj;
                property.Initialize();
            }

            return propertyList.Cast<IObjProperty>().ToList();
        }
    }
}
