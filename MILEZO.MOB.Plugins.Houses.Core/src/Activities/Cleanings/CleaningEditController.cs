/*
 * Loads, updates and deletes an existing cleaning record for editing. GetData reads the cleaning
 * in a readable unit and pairs it with its property list. SetData writes back only the properties
 * marked dirty, and DeleteData removes the record by id. Both writing methods commit their unit
 * before returning the manager's change info. The property list keeps the location fixed and
 * becomes entirely read-only without write permission.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MOB.Common.DB;
using MILEZO.MOB.Data.Locations.Activities.Cleanings;
using MILEZO.MOB.Data.Locations.Activities.Cleanings.Properties;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.TaskAction;
using MILEZO.MOB.Data.Permissions;
using Resources = MILEZO.MOB.Plugins.Houses.Core.Resources.HousesStrings;

namespace MILEZO.MOB.Plugins.Houses.Core.Activities.Cleanings
{
    public class CleaningEditController : CoreController, IHouseActivityEditController<LocationCleaning>
    {
        private readonly IDatabaseService mDbService;
        private readonly LocationCleaningManager mCleaningManager;

        public string Title => Resources.HousesStrings.Cleaning_Title;
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY);

        public CleaningEditController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, LocationCleaningManager cleaningManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mCleaningManager = cleaningManager;
        }

        /// <summary>
        /// Returns a null-object error instead of a model when no cleaning has the given id.
        /// </summary>
        public Task<MilezoEventArgs<ModelData<LocationCleaning>>> GetData(string cleaningId)
        {
            return PerformTask(nameof(CleaningEditController) + "." + nameof(GetData), ct =>
            {
                using (var unit = mDbService.CreateReadable())
                {
                    var cleaning = mCleaningManager.GetData(unit, cleaningId);
                    if (cleaning == null) return PackageTaskNullObjError<ModelData<LocationCleaning>>();

                    var data = new ModelData<LocationCleaning>
                    {
                        Model = cleaning,
                        Properties = GetPropertiesWithData(cleaning)
                    };
                    return PackageTaskResult(data);
                }
            });
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<LocationCleaning> data)
        {
            return PerformTask(nameof(CleaningEditController) + "." + nameof(SetData), ct =>
            {
                // Invalid data ends the task with the validation error and opens no writable unit.
                var error = data.Validate();
                if (error != null)
                    return PackageTaskError<MasterChangeInfo>(error);

                using (var unit = mDbService.CreateWritable(true))
                {
                    // Only the dirty properties are passed, keyed by the model's own Id, so
                    // unchanged fields are not part of the update.
                    var changeInfo = mCleaningManager.UpdateBySelectedFarm(unit, data.Model.Id, data.GetDirtyProperties());
                    unit.Commit();
                    return PackageTaskResult(changeInfo);
                }
            });
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> DeleteData(string id)
        {
            return PerformTask(nameof(CleaningEditController) + "." + nameof(DeleteData), ct =>
            {
                using (var unit = mDbService.CreateWritable(true))
                {
                    // Deleting runs no validation; the manager receives just the id.
                    var changeInfo = mCleaningManager.DeleteBySelectedFarm(unit, id);
                    unit.Commit();
                    return PackageTaskResult(changeInfo);
                }
            });
        }

        public List<IObjProperty> GetPropertiesWithData(LocationCleaning obj)
        {
            var properties = mCleaningManager.GetPropertyListAndInit(obj);
            // The location id property is forced read-only even for users with write permission,
            // so an existing cleaning cannot be moved to another location through this list. If
            // the property is absent, nothing changes.
            var adjustedLocationIdProperty = properties.FirstOrDefault(p => p.Metadata.Id == LocationIdProperty.METADATA_ID);
            if (adjustedLocationIdProperty != null)
            {
                adjustedLocationIdProperty.Metadata.ReadOnly = true;
            }

            return properties.Select(p => {
				// This step can only add read-only, never remove it. A property that is already
				// read-only stays so, and without permission `false || true` makes every property
				// read-only.
				p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
				return p;
			    }).ToList();
        }

        /// <summary>
        /// The explicit interface implementation exposes the base class's cancellation through the
        /// interface.
        /// </summary>
        void IHouseActivityEditController<LocationCleaning>.CancelAllRequests() => base.CancelAllRequests();
    }
}
