/*
 * Loads, updates and deletes an existing emergency power supply test record by id. GetData reads
 * the record in a read-only unit of work and returns an error result when no record matches;
 * otherwise it returns the record with its property list. SetData writes back only the properties
 * marked dirty, and DeleteData removes the record; each works in a writable unit of work that is
 * committed after the manager call. GetPropertiesWithData locks the location field before it
 * applies the write-permission check, so an existing test keeps its location.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests;
using Properties = MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests.Properties;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Houses.Core.Activities.EmergencyPowerSupplyTests
{
    public class EmergencyPowerSupplyTestEditController : CoreController, IHouseActivityEditController<LocationEmergencyPowerSupplyTest>
    {
        private readonly IDatabaseService mDbService;
        private readonly LocationEmergencyPowerSupplyTestManager mManager;

        public string Title => Resources.HousesStrings.EmergencyPowerSupplyTest_Title;
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY);

        public EmergencyPowerSupplyTestEditController(
            ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            LocationEmergencyPowerSupplyTestManager manager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mManager = manager;
        }

        public Task<MilezoEventArgs<ModelData<LocationEmergencyPowerSupplyTest>>> GetData(string id)
        {
            return PerformTask("EmergencyPowerSupplyTestEditController.GetData", (ct) =>
            {
                using (var uow = mDbService.CreateReadable())
                {
                    var model = mManager.GetData(uow, id);

                    // When no record matches the id, a null-object error result is returned and no
                    // ModelData is built.
                    if (model == null)
                    {
                        return PackageTaskNullObjError<ModelData<LocationEmergencyPowerSupplyTest>>();
                    }

                    var data = new ModelData<LocationEmergencyPowerSupplyTest>()
                    {
                        Model = model,
                        Properties = GetPropertiesWithData(model)
                    };

                    return PackageTaskResult(data);
                }
            });
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<LocationEmergencyPowerSupplyTest> data)
        {
            return PerformTask("EmergencyPowerSupplyTestEditController.SetData", (ct) =>
            {
                var err = data.Validate();

                if (err != null)
                {
                    return PackageTaskError<MasterChangeInfo>(err);
                }

                using (var uow = mDbService.CreateWritable(true))
                {
                    // Only the properties reported by GetDirtyProperties are handed to the update,
                    // keyed by the model's id.
                    var per = mManager.UpdateBySelectedFarm(uow, data.Model.Id, data.GetDirtyProperties());
                    uow.Commit();
                    return PackageTaskResult(per);
                }
            });
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> DeleteData(string id)
        {
            return PerformTask("EmergencyPowerSupplyTestEditController.DeleteData", (ct) =>
            {
                using (var uow = mDbService.CreateWritable(true))
                {
                    // The id goes directly to DeleteBySelectedFarm, and Commit follows only if
                    // that call returns.
                    var per = mManager.DeleteBySelectedFarm(uow, id);
                    uow.Commit();
                    return PackageTaskResult(per);
                }
            });
        }

        public List<IObjProperty> GetPropertiesWithData(LocationEmergencyPowerSupplyTest obj)
        {
            var props = mManager.GetPropertyListAndInit(obj);
            // Only the first property whose metadata id matches the location property is locked.
            // If none matches, the list is unchanged apart from the permission step.
            var locProp = props.FirstOrDefault(p => p.Metadata.Id == Properties.LocationIdProperty.METADATA_ID);
            if(locProp != null)
            {
                locProp.Metadata.ReadOnly = true;
            }
            // The permission step can only add read-only flags, so the locked location field stays
            // read-only even for users with write access.
            return props.Select(p =>
            {
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                return p;
            }).ToList();
        }

        #region CANCEL

        /// <summary>
        /// Forwards the interface's cancel call to the base controller's CancelAllRequests.
        /// </summary>
        void IHouseActivityEditController<LocationEmergencyPowerSupplyTest>.CancelAllRequests()
        {
            base.CancelAllRequests();
        }

        #endregion
    }
}
