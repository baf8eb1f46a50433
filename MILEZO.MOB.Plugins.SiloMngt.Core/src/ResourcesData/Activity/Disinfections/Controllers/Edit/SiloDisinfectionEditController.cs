/*
 * Backs the edit screen of an existing silo disinfection record: loading it, saving changed fields
 * and deleting it. Each public operation wraps its work in PerformTask and opens a fresh unit of
 * work, readable for GetData and writable for SetData and DeleteData. GetData returns the record
 * together with GetPropertiesWithData's list, where the silo field is always locked and every
 * field is locked without silo-activity write permission. Writes go through the disinfection
 * manager scoped to the selected farm and are committed before the change info is returned.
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
using MILEZO.MOB.Data.Silos.Activities.Disinfections;
using MILEZO.MOB.Data.Silos.Activities.Disinfections.Property;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.Activity.Disinfections.Controllers.Edit
{
    public class SiloDisinfectionEditController : CoreController
    {

        private readonly IDatabaseService mDbService;
        private readonly SiloDisinfectionManager mDisinfectionActivityManager;

        public string Title
        {
            get
            {
                return SiloMngtStrings.Disinfection_Title;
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
        /// The scheduler handed to the base controller is the provider's medium-priority one. The
        /// database service and manager are stored for the task lambdas.
        /// </summary>
        public SiloDisinfectionEditController(
            ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            SiloDisinfectionManager disinfectionActivityManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mDisinfectionActivityManager = disinfectionActivityManager;
        }

        public Task<MilezoEventArgs<ModelData<SiloDisinfection>>> GetData(string disinfectionActivityId)
        {
            return PerformTask(
                "SiloDisinfectionEditController.GetData",
                (ct) =>
                {
                    using (DatabaseUnitOfWork uow = mDbService.CreateReadable())
                    {
                        SiloDisinfection obj = mDisinfectionActivityManager.GetData(uow, disinfectionActivityId);
                        // A missing record produces a null-object error result, so callers never
                        // receive a ModelData without a model.
                        if (obj == null)
                        {
                            return PackageTaskNullObjError<ModelData<SiloDisinfection>>();
                        }

                        ModelData<SiloDisinfection> data = new ModelData<SiloDisinfection>();
                        data.Model = obj;
                        data.Properties = GetPropertiesWithData(obj);

                        return PackageTaskResult(data);
                    }
                }
            );
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<SiloDisinfection> data)
        {
            return PerformTask(
                "SiloDisinfectionEditController.SetData",
                (ct) =>
                {
                    // Validation is checked first, so a model with errors is rejected before a
                    // writable unit of work exists.
                    global::MOB.Common.Error.MobErrorInfo error = data.Validate();
                    if (error != null)
                    {
                        return PackageTaskError<MasterChangeInfo>(error);
                    }

                    using (DatabaseUnitOfWork uow = mDbService.CreateWritable(true))
                    {
                        // The update receives the record's Id and only the properties
                        // GetDirtyProperties reports, leaving untouched fields out of the change.
                        MasterChangeInfo info = mDisinfectionActivityManager.UpdateBySelectedFarm(uow, data.Model.Id, data.GetDirtyProperties());

                        // Commit runs only after the manager's update returns, and the change info
                        // it produced is what the task returns.
                        uow.Commit();
                        return PackageTaskResult(info);
                    }

                }
            );
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> DeleteData(string id)
        {
            return PerformTask(
                "SiloDisinfectionEditController.DeleteData",
                (ct) =>
                {
                    using (DatabaseUnitOfWork uow = mDbService.CreateWritable(true))
                    {
                        // Deletion is scoped to the selected farm by the manager. The id gets no
                        // checks here, and the returned MasterChangeInfo is passed through after
                        // commit.
                        MasterChangeInfo info = mDisinfectionActivityManager.DeleteBySelectedFarm(uow, id);

                        uow.Commit();
                        return PackageTaskResult(info);
                    }

                }
            );
        }


        public List<IObjProperty> GetPropertiesWithData(SiloDisinfection obj)
        {
            List<IObjProperty> properties = mDisinfectionActivityManager.GetPropertyListAndInit(obj);

            // An existing disinfection keeps its silo, so that field is forced read-only. If no
            // property carries the silo metadata id, nothing is locked.
            IObjProperty siloProperty = properties.FirstOrDefault(p => {return p.Metadata.Id == SiloIdProperty.METADATA_ID;});
            if (siloProperty != null)
            {                
                siloProperty.Metadata.ReadOnly = true;
            }

            // The permission flag is ORed into every property in place, and ToList makes this
            // happen immediately. For example, with permission the silo stays locked (true ||
            // false) while other fields keep the manager's flag. Without permission, all fields
            // become read-only.
            return properties.Select(p => {
                p.Metadata.ReadOnly = (p.Metadata.ReadOnly || !HasWritePermission);
                return p; 
            }).ToList();
        }
    }
}
