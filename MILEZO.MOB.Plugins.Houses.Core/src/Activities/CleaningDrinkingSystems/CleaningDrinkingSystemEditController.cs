/*
 * Loads, updates and deletes an existing cleaning-drinking-system activity by id. GetData reads
 * the stored model and returns a null-object error when the id matches nothing. Otherwise it pairs
 * the model with its property list. SetData validates the model and passes only its dirty
 * properties to UpdateBySelectedFarm. DeleteData removes the record by id. Each write runs in a
 * writable unit of work committed after the manager call. In the property list, the location id is
 * always locked, and all other properties become read-only without the write-location-activity
 * permission.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems.Properties;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.Houses.Core.Activities.CleaningDrinkingSystems
{
    public class CleaningDrinkingSystemEditController : MILEZO.MOB.Core.CoreController, IHouseActivityEditController<LocationCleaningDrinkingSystem>
    {
        readonly IDatabaseService mDbService;
        readonly LocationCleaningDrinkingSystemManager mCleaningDrinkingSystemManager;

        public string Title { get { return HousesStrings.CleaningDrinkingSystem_Title; } }

        public bool HasWritePermission
        {
            get { return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY); }
        }

        public CleaningDrinkingSystemEditController(ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            LocationCleaningDrinkingSystemManager cleaningDrinkingSystemManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mCleaningDrinkingSystemManager = cleaningDrinkingSystemManager;
        }

        public Task<MilezoEventArgs<ModelData<LocationCleaningDrinkingSystem>>> GetData(string cleaningDrinkingSystemId)
        {
            return PerformTask("CleaningDrinkingSystemEditController.GetData",
                (CancellationToken ct) =>
                {
                    using (DatabaseUnitOfWork unitOfWork = mDbService.CreateReadable())
                    {
                        LocationCleaningDrinkingSystem cleaningDrinkingSystem = 
                            mCleaningDrinkingSystemManager.GetData(unitOfWork, cleaningDrinkingSystemId);
                        // A missing record is reported as an error result, not as a ModelData with
                        // a null Model.
                        if(cleaningDrinkingSystem == null)
                        {
                            return PackageTaskNullObjError<ModelData<LocationCleaningDrinkingSystem>>();
                        }

                        ModelData<LocationCleaningDrinkingSystem> dataResult = new ModelData<LocationCleaningDrinkingSystem>()
                        {
                            Model = cleaningDrinkingSystem,
                            Properties = GetPropertiesWithData(cleaningDrinkingSystem)
                        };
                        
                        return PackageTaskResult(dataResult);
                    }
                });
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<LocationCleaningDrinkingSystem> data)
        {
            return PerformTask("CleaningDrinkingSystemEditController.SetData",
                (CancellationToken ct) =>
                {
                    // An invalid model is rejected before the database is opened for writing.
                    MobErrorInfo validateError = data.Validate();
                    if (validateError != null)
                    {
                        return PackageTaskError<MasterChangeInfo>(validateError);
                    }

                    using (DatabaseUnitOfWork unitOfWork = mDbService.CreateWritable(true))
                    {
                        // Only the properties reported dirty are sent, keyed by the model's id, so
                        // unchanged fields are not rewritten.
                        MasterChangeInfo masterChange =
                            mCleaningDrinkingSystemManager.UpdateBySelectedFarm(unitOfWork, 
                                data.Model.Id, data.GetDirtyProperties());

                        // Commit comes only after the manager call returns, so an exception there
                        // leaves the changes uncommitted.
                        unitOfWork.Commit();

                        return PackageTaskResult(masterChange);
                    }
                });
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> DeleteData(string id)
        {
            return PerformTask("CleaningDrinkingSystemEditController.DeleteData",
                (CancellationToken ct) =>
                {
                    // Unlike SetData, deletion runs no validation step and goes straight to
                    // DeleteBySelectedFarm with the given id.
                    using (DatabaseUnitOfWork unitOfWork = mDbService.CreateWritable(true))
                    {
                        MasterChangeInfo masterChange =
                            mCleaningDrinkingSystemManager.DeleteBySelectedFarm(unitOfWork, id);

                        unitOfWork.Commit();

                        return PackageTaskResult(masterChange);
                    }
                });
        }

        public List<IObjProperty> GetPropertiesWithData(LocationCleaningDrinkingSystem obj)
        {
            var props = mCleaningDrinkingSystemManager.GetPropertyListAndInit(obj);

            // The location of a stored activity cannot be changed here. If the manager's list
            // contains the LocationIdProperty entry, it is forced read-only whatever the
            // permission. When that entry is absent, nothing is locked.
            var locationIdProp = props.FirstOrDefault(p
                => p.Metadata.Id == LocationIdProperty.METADATA_ID);
            if (locationIdProp != null)
            {
                locationIdProp.Metadata.ReadOnly = true;
            }

            return props.Select(p =>
                {
                    // The |= never clears read-only, so the location lock above survives even for
                    // users with write permission.
                    p.Metadata.ReadOnly |= !HasWritePermission;
                    return p;
                })
                .ToList();
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the base controller's
        /// CancelAllRequests.
        /// </summary>
        void IHouseActivityEditController<LocationCleaningDrinkingSystem>.CancelAllRequests()
        {
            base.CancelAllRequests();
        }
    }
}
