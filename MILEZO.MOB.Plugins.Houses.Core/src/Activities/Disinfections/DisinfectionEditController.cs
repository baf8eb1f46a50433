/*
 * Loads, updates and deletes an existing disinfection record for editing. GetData reads the record
 * in a readable unit and attaches its property list. SetData validates the model and sends only
 * the dirty properties to the update, while DeleteData removes the record by id. Writable units
 * are committed before the change info is packaged as the task result. The property list locks the
 * location and becomes fully read-only when write permission is missing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Locations.Activities.Disinfections;
using MOB.Common.DB;
using MILEZO.MOB.Data.Locations.Activities.Disinfections.Properties;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.TaskAction;
using MILEZO.MOB.Data.Permissions;
using Resources = MILEZO.MOB.Plugins.Houses.Core.Resources.HousesStrings;

namespace MILEZO.MOB.Plugins.Houses.Core.Activities.Disinfections
{
    public class DisinfectionEditController : CoreController, IHouseActivityEditController<LocationDisinfection>
    {
        private readonly IDatabaseService mDbService;
        private readonly LocationDisinfectionManager mDisinfectionManager;

        public string Title => Resources.HousesStrings.Disinfection_Title;
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY);

        public DisinfectionEditController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, LocationDisinfectionManager disinfectionManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mDisinfectionManager = disinfectionManager;
        }

        public Task<MilezoEventArgs<ModelData<LocationDisinfection>>> GetData(string disinfectionId)
        {
            return PerformTask(nameof(DisinfectionEditController) + "." + nameof(GetData), ct =>
            {
                using (var unit = mDbService.CreateReadable())
                {
                    // The variable holds the disinfection returned by the manager, not a location.
                    // A missing id yields a null-object error rather than an empty model.
                    var location = mDisinfectionManager.GetData(unit, disinfectionId);
                    if (location == null) return PackageTaskNullObjError<ModelData<LocationDisinfection>>();

                    var data = new ModelData<LocationDisinfection>
                    {
                        Model = location,
                        Properties = GetPropertiesWithData(location)
                    };
                    return PackageTaskResult(data);
                }
            });
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<LocationDisinfection> data)
        {
            return PerformTask(nameof(DisinfectionEditController) + "." + nameof(SetData), ct =>
            {
                // Validation runs before the writable unit is created, so a failing model leaves
                // the database untouched.
                var error = data.Validate();
                if (error != null)
                    return PackageTaskError<MasterChangeInfo>(error);

                using (var unit = mDbService.CreateWritable(true))
                {
                    // The update is keyed by the model's Id and receives only the properties that
                    // the model data reports as dirty.
                    var changeInfo = mDisinfectionManager.UpdateBySelectedFarm(unit, data.Model.Id, data.GetDirtyProperties());
                    unit.Commit();
                    return PackageTaskResult(changeInfo);
                }
            });
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> DeleteData(string id)
        {
            return PerformTask(nameof(DisinfectionEditController) + "." + nameof(DeleteData), ct =>
            {
                using (var unit = mDbService.CreateWritable(true))
                {
                    // The unit is committed right after the manager call, and the change info goes
                    // back to the caller as the task result.
                    var changeInfo = mDisinfectionManager.DeleteBySelectedFarm(unit, id);
                    unit.Commit();
                    return PackageTaskResult(changeInfo);
                }
            });
        }

        public List<IObjProperty> GetPropertiesWithData(LocationDisinfection obj)
        {
            var properties = mDisinfectionManager.GetPropertyListAndInit(obj);
            // The location of a saved disinfection is locked. Its property is made read-only
            // before the permission pass, whatever the user's rights.
            var adjustedLocationIdProperty = properties.FirstOrDefault(p => p.Metadata.Id == LocationIdProperty.METADATA_ID);
            if (adjustedLocationIdProperty != null)
            {
                adjustedLocationIdProperty.Metadata.ReadOnly = true;
            }

            return properties.Select(p => {
                // Without write permission every property becomes read-only. With permission, each
                // property keeps its own flag, including the locked location.
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                return p;
            }).ToList();
        }

        /// <summary>
        /// Routes the interface's cancel call to the base class's CancelAllRequests.
        /// </summary>
        void IHouseActivityEditController<LocationDisinfection>.CancelAllRequests() => base.CancelAllRequests();
    }
}
