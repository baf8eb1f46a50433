/*
 * Loads, edits and saves a Location, either in the setup wizard's in-memory data or in the
 * database. When WizardData is set, GetData and SetData read and replace entries in
 * WizardData.Locations; otherwise they go through LocationManager in a readable or writable unit
 * of work. Each loaded or restored model is paired with its property list. In that list, equipment
 * type is hidden for types other than BABYCHICK and GROWER, and every property becomes read-only
 * without location write permission. SetData checks required properties first and writes only
 * dirty properties to the database.
 */
using System;
using MOB.Common.DB;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MILEZO.MOB.Plugins.Main.Core.Setup.Wizard;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MOB.Common.Error;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Property = MILEZO.MOB.Data.Locations.Property;

namespace MILEZO.MOB.Plugins.Main.Core
{
    public class HouseEditController : MILEZO.MOB.Core.CoreController
    {
        private readonly IDatabaseService mDbService;
        private readonly LocationManager mLocationManager;
        
        public string Title => MainStrings.HouseEdit_Title;

        /// <summary>
        /// The permission is checked on every read, so a change takes effect the next time a
        /// property list is built.
        /// </summary>
        public bool HasWritePermission
        {
            get
            {
                return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION);
            }
        }

        public FarmWizardData WizardData { get; set; }

        /// <summary>
        /// Wizard mode depends only on WizardData being non-null, so it must be assigned before
        /// GetData or SetData is called.
        /// </summary>
        public bool IsWizardMode
        {
            get { return WizardData != null; }
        }

        public HouseEditController(global::MOB.Common.TaskAction.ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService, LocationManager locationManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mLocationManager = locationManager;
        }

        public Task<MilezoEventArgs<ModelData<Location>>> GetData(string id)
        {
            return PerformTask(nameof(HouseEditController) + "." + nameof(GetData), ct =>
            {
                Location obj;

                if (IsWizardMode)
                {
                    // The wizard entry is passed to the Location constructor rather than returned
                    // directly. An unknown id leaves obj null.
                    var found = WizardData.Locations.FirstOrDefault((i) => { return i.Id == id; });
                    obj = found != null ? new Location(found) : null;
                }
                else
                {
                    using (var uow = mDbService.CreateReadable())
                    {
                        obj = mLocationManager.GetData(uow, id);
                    }
                }

                // Covers both an id missing from the wizard list and a database lookup that
                // returns null.
                if (obj == null)
                {
                    return PackageTaskNullObjError<ModelData<Location>>();
                }

                var result = new ModelData<Location>
                {
                    Model = obj,
                    Properties = GetPropertiesWithData(obj)
                };

                return PackageTaskResult(result);
            }, null, TaskCreationOptions.HideScheduler);
        }

        public Task<MilezoEventArgs> SetData(ModelData<Location> data)
        {
            return PerformTask(nameof(HouseEditController) + "." + nameof(SetData), ct =>
            {
                var errorInfo = Validate(data);
                if (errorInfo != null)
                {
                    return PackageTaskError(errorInfo);
                }

                if (IsWizardMode)
                {
                    // The edited model replaces the wizard entry at the same index, so list order
                    // is kept.
                    int index = WizardData.Locations.FindIndex((i) => { return i.Id == data.Model.Id; });
                    WizardData.Locations.RemoveAt(index);
                    WizardData.Locations.Insert(index, data.Model);
                }
                else
                {
                    using (var uow = mDbService.CreateWritable(true))
                    {
                        // Only properties marked dirty are sent to the update, which is keyed by
                        // the model's Id under the selected farm.
                        mLocationManager.UpdateBySelectedFarm(uow, data.Model.Id, data.GetDirtyProperties());
                        uow.Commit();
                    }
                }

                // An empty MilezoEventArgs is the success result for both modes.
                return Task.FromResult(new MilezoEventArgs());
            }, null, TaskCreationOptions.HideScheduler);
        }

        /// <summary>
        /// Equipment type applies only to BABYCHICK and GROWER; it is shown for those and always cleared
        /// and marked dirty, so a stale value is never kept.
        /// </summary>
        public void HandleProductionTypeUpdated(ModelData<Location> data)
        {
            // When the list has no equipment type property, visibility is left alone, but the
            // value is still cleared and marked dirty below.
            var prop = data.Properties.FirstOrDefault((p) => { return p.Metadata.Id == Property.EquipmentTypeProperty.METADATA_ID; });
            if (prop != null)
            {
                var visble = (data.Model.ProductionType != null &&
                       (data.Model.ProductionType == (int)global::MILEZO.MOB.Api.Locations.ProductionTypeConstants.BABYCHICK ||
                       data.Model.ProductionType == (int)global::MILEZO.MOB.Api.Locations.ProductionTypeConstants.GROWER));

                prop.Metadata.Visible = visble;
            }

            data.Model.EquipmentType = null;
            data.SetDirty(Property.EquipmentTypeProperty.METADATA_ID);
        }

        public string SaveInstanceState(ModelData<Location> data)
        {
            return data.Serialize();
        }

        public ModelData<Location> RestoreInstance(string value)
        {
            var data = value.Deserialize<ModelData<Location>>();
            // Properties are rebuilt on restore instead of being read from the string, so their
            // metadata follows the restored production type and the current permission.
            data.Properties = GetPropertiesWithData(data.Model);
            return data;
        }

        /// <summary>
        /// Example: a location whose ProductionType is GROWER skips the branch and keeps the
        /// default visibility. Any other type, including null, gets equipment type hidden.
        /// </summary>
        private List<IObjProperty> GetPropertiesWithData(Location obj)
        {
            var props = mLocationManager.GetPropertyListAndInit(obj);

            // The visibility test can be true only inside this branch's excluded types, so here it
            // always hides the property; BABYCHICK and GROWER keep the default.
            if (obj.ProductionType != (int)global::MILEZO.MOB.Api.Locations.ProductionTypeConstants.BABYCHICK &&
                obj.ProductionType != (int)global::MILEZO.MOB.Api.Locations.ProductionTypeConstants.GROWER)
            {
                var prop = props.FirstOrDefault((p) => { return p.Metadata.Id == Property.EquipmentTypeProperty.METADATA_ID; });
                if (prop != null)
                    prop.Metadata.Visible = (obj.ProductionType != null &&
                        (obj.ProductionType == (int)global::MILEZO.MOB.Api.Locations.ProductionTypeConstants.BABYCHICK ||
                             obj.ProductionType == (int)global::MILEZO.MOB.Api.Locations.ProductionTypeConstants.GROWER));
            }

            return props.Select((p) =>
            {
                // ReadOnly is only ever switched on here, never cleared. ToList runs this lambda
                // at once, so the metadata is changed before the list is returned.
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                return p;
            }).ToList();
        }

        /// <summary>
        /// Returns the error for unfilled required properties, or null when all are filled in;
        /// SetData treats null as valid.
        /// </summary>
        private MobErrorInfo Validate(ModelData<Location> data)
        {
            var errorInfo = data.CheckIsAllRequiredPropertyFillIn();
            if (errorInfo != null)
            {
                return errorInfo;
            }

            return null;
        }
    }
}
