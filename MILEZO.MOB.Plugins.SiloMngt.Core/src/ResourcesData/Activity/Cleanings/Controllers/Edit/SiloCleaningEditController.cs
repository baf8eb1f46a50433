/*
 * Loads, updates and deletes one existing silo cleaning record for an edit screen. Each operation
 * runs inside PerformTask and uses its own unit of work from the database service. GetData reads
 * the record through the cleaning manager and pairs it with a property list from
 * GetPropertiesWithData. That list locks the silo field, and locks every field when the user lacks
 * silo-activity write permission. SetData and DeleteData open a writable unit of work, let the
 * manager change the record for the selected farm, then commit and return the resulting
 * MasterChangeInfo.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using MOB.Common.DB;
using MOB.Common.TaskAction;

using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Silos.Activities.Cleanings;
using MILEZO.MOB.Data.Silos.Activities.Cleanings.Property;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.Activity.Cleanings.Controllers.Edit
{
    public class SiloCleaningEditController : CoreController
    {

        private readonly IDatabaseService mDbService;
        private readonly SiloCleaningManager mCleaningActivityManager;

        public string Title
        {
            get
            {
                return SiloMngtStrings.Cleaning_Title;
            }
        }

        public bool HasWritePermission
        {
            get
            {
                return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO_ACTIVITY);
            }
        }


        /// <summary>
        /// The provider's medium-priority scheduler goes to the base controller. The database
        /// service and manager are kept for the task bodies below.
        /// </summary>
        public SiloCleaningEditController(
            ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            SiloCleaningManager cleaningActivityManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mCleaningActivityManager = cleaningActivityManager;
        }

        public Task<MilezoEventArgs<ModelData<SiloCleaning>>> GetData(string cleaningActivityId)
        {
            return PerformTask(
                "SiloCleaningEditController.GetData",
                (ct) =>
                {
                    using (DatabaseUnitOfWork uow = mDbService.CreateReadable())
                    {
                        SiloCleaning obj = mCleaningActivityManager.GetData(uow, cleaningActivityId);
                        // An unknown id returns a null-object error result rather than a ModelData
                        // whose Model is null.
                        if (obj == null)
                        {
                            return PackageTaskNullObjError<ModelData<SiloCleaning>>();
                        }

                        ModelData<SiloCleaning> data = new ModelData<SiloCleaning>();
                        data.Model = obj;
                        data.Properties = GetPropertiesWithData(obj);

                        return PackageTaskResult(data);
                    }
                }
            );
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<SiloCleaning> data)
        {
            return PerformTask(
                "SiloCleaningEditController.SetData",
                (ct) =>
                {
                    // Validation runs before any writable unit of work is opened, so invalid input
                    // returns its error without reaching the database.
                    global::MOB.Common.Error.MobErrorInfo error = data.Validate();
                    if (error != null)
                    {
                        return PackageTaskError<MasterChangeInfo>(error);
                    }

                    using (DatabaseUnitOfWork uow = mDbService.CreateWritable(true))
                    {
                        // Only the properties reported dirty are passed along with the record's
                        // Id, so fields the user did not change are not part of the update.
                        MasterChangeInfo info = mCleaningActivityManager.UpdateBySelectedFarm(uow, data.Model.Id, data.GetDirtyProperties());

                        // Commit is reached only if the manager call returns normally. The
                        // packaged result is the manager's change info.
                        uow.Commit();
                        return PackageTaskResult(info);
                    }

                }
            );
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> DeleteData(string id)
        {
            return PerformTask(
                "SiloCleaningEditController.DeleteData",
                (ct) =>
                {
                    using (DatabaseUnitOfWork uow = mDbService.CreateWritable(true))
                    {
                        // The manager deletes by id within the selected farm. No null or existence
                        // check is made here, and its MasterChangeInfo is returned as is.
                        MasterChangeInfo info = mCleaningActivityManager.DeleteBySelectedFarm(uow, id);

                        uow.Commit();
                        return PackageTaskResult(info);
                    }

                }
            );
        }


        public List<IObjProperty> GetPropertiesWithData(SiloCleaning obj)
        {
            List<IObjProperty> properties = mCleaningActivityManager.GetPropertyListAndInit(obj);

            // The silo that a cleaning belongs to is locked when editing. If the manager's list
            // has no silo property, this step is simply skipped.
            IObjProperty siloProperty = properties.FirstOrDefault(p => {return p.Metadata.Id == SiloIdProperty.METADATA_ID;});
            if (siloProperty != null)
            {                
                siloProperty.Metadata.ReadOnly = true;
            }

            // Select changes each property's metadata in place, and ToList forces that to happen
            // now rather than lazily. HasWritePermission is re-evaluated for each property.
            // Because the flags are ORed, a field already read-only stays so: for the silo with
            // write permission, true || !true gives true.
            return properties.Select(p => {
                p.Metadata.ReadOnly = (p.Metadata.ReadOnly || !HasWritePermission);
                return p; 
            }).ToList();
        }
    }
}
