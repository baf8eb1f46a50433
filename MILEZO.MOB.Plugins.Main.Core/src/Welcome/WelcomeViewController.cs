/*
 * Loads and saves the server address used at first start, using a model wrapped in ModelData
 * together with bound properties. GetData fills a fresh InitialSettingsData from
 * ApplicationSettings, builds a one-entry property list, then initializes each property and binds
 * it to that model before packaging the result. SetData copies the edited address back onto the
 * settings object and persists it. GetPropertiesWithData repeats the build-and-bind steps for a
 * model obtained elsewhere, so the property list points at the model it edits.
 */
using MILEZO.MOB.Plugins.Main.Core.Farms.Settings;
using MILEZO.MOB.Common;
using MOB.Common.DB;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core.Welcome
{
    /// <summary>
    /// First-start settings: edits the server address stored in application settings.
    /// </summary>
    public class InitialSettingsController : MILEZO.MOB.Core.CoreController
    {
        /// <summary>
        /// Used only by SetData to open the writable unit of work; reads go through mAppSettings
        /// alone.
        /// </summary>
        private IDatabaseService mDbService;
        private ApplicationSettings mAppSettings;

        public InitialSettingsController(global::MOB.Common.TaskAction.ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            ApplicationSettings appSettings) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mAppSettings = appSettings;
        }

        public Task<MilezoEventArgs<ModelData<InitialSettingsData>>> GetData()
        {
            return PerformTask(nameof(InitialSettingsController) + "." + nameof(GetData), ct =>
            {
                // A new model is built on each call, so edits to one result do not reach the
                // settings until SetData runs; Id stays unset.
                var obj = new InitialSettingsData();
                // Shows the built-in default address while no address has been saved.
                obj.ServerUrl = string.IsNullOrEmpty(this.mAppSettings.ServerUrl) ?
                    MILEZO.MOB.Common.AppConstants.BASE_SERVER : this.mAppSettings.ServerUrl;
                var result = new ModelData<InitialSettingsData>
                {
                    Model = obj,
                };

                var props = GetProperties();
                InitializeProperties(obj, props);
                // The typed list is cast to IObjProperty so it fits the ModelData property list.
                result.Properties = props.Cast<IObjProperty>().ToList();
                return PackageTaskResult(result);
            }, null, TaskCreationOptions.HideScheduler);
        }

        public Task<MilezoEventArgs> SetData(ModelData<InitialSettingsData> data)
        {
            return PerformTask(nameof(SettingController) + "." + nameof(SetData), ct =>
            {
                // The settings row is written inside a writable unit of work and kept only after
                // Commit.
                using (var uow = mDbService.CreateWritable(true))
                {
                    // The address is set on the settings object before Update is passed the unit's
                    // database, so later GetData calls on this controller read the new value from
                    // mAppSettings.
                    this.mAppSettings.ServerUrl = data.Model.ServerUrl;
                    this.mAppSettings.Update(uow.Db);
                    uow.Commit();
                }

                return Task.FromResult(new MilezoEventArgs());
            }, null, TaskCreationOptions.HideScheduler);
        }

        private List<BaseObjProperty<InitialSettingsData>> GetProperties()
        {
            // A new list with new property instances is made on every call, so each model gets its
            // own bound properties.
            return new List<BaseObjProperty<InitialSettingsData>>
            {
                new ServerUrlProperty(),
            };
        }

        /// <summary>
        /// Each property is initialized before it is bound to the model.
        /// </summary>
        private void InitializeProperties(InitialSettingsData obj, List<BaseObjProperty<InitialSettingsData>> props)
        {
            foreach (var item in props)
            {
                item.Initialize();
                item.Obj = obj;
            }
        }

        /// <summary>
        /// Builds fresh properties bound to the given object, as used after restoring state.
        /// </summary>
        public List<IObjProperty> GetPropertiesWithData(InitialSettingsData obj)
        {
            var props = GetProperties();
            InitializeProperties(obj, props);
            return props.Cast<IObjProperty>().ToList();
        }
    }

    public class InitialSettingsData : IModel
    {
        public string Id { get; set; }
        public string ServerUrl { get; set; }
    }

    /// <summary>
    /// Server address field: optional, up to 50 characters.
    /// </summary>
    public class ServerUrlProperty : BaseTypeStringObjProperty<InitialSettingsData>
    {
        public const string METADATA_ID = "serverurl";

        protected override string InternalValue
        {
            // Reads and writes pass straight to Obj, so the property works only after
            // InitializeProperties has bound it.
            get { return Obj.ServerUrl; }
            set { Obj.ServerUrl = value; }
        }

        public ServerUrlProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainStrings.InitialSettings_ServerUrl,
                Required = false,
                ValueType = Data.Property.DataType.String
            };
            // Min 0 lets the field be left empty, in line with Required being false; if an empty
            // address is saved, the next GetData shows the default instead.
            Min = 0;
            Max = 50;
        }
    }
}
