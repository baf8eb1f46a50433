/*
 * Creates new emergency power supply test records for a house location. GetData builds an unsaved
 * LocationEmergencyPowerSupplyTest marked as passed and stamped with the current UTC time. It
 * fills in the location when none was given and exactly one exists, then attaches the property
 * list with write permission applied. SetData validates the edited data and inserts it through the
 * manager in a writable unit of work. Both methods run via PerformTask on the medium-priority
 * scheduler.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests.Properties;

namespace MILEZO.MOB.Plugins.Houses.Core.Activities.EmergencyPowerSupplyTests
{
    public class EmergencyPowerSupplyTestAddController : CoreController, IHouseActivityAddController<LocationEmergencyPowerSupplyTest>
    {
        private readonly IDatabaseService mDbService;
        private readonly LocationEmergencyPowerSupplyTestManager mManager;
        private readonly LocationManager mLocationManager;

        public string Title => Resources.HousesStrings.EmergencyPowerSupplyTest_Title;
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY);

        public EmergencyPowerSupplyTestAddController(
            ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            LocationEmergencyPowerSupplyTestManager manager,
            LocationManager locationManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mManager = manager;
            mLocationManager = locationManager;
        }

        public Task<MilezoEventArgs<ModelData<LocationEmergencyPowerSupplyTest>>> GetData(string locationId)
        {
            return PerformTask("EmergencyPowerSupplyTestAddController.GetData", (ct) =>
            {
                using (var uow = mDbService.CreateReadable())
                {
                    // Passed starts as true, so a test is recorded as passed unless the user
                    // changes it.
                    var model = new LocationEmergencyPowerSupplyTest
                    {
                        LocationId = locationId,
                        ActivityTick = DateTime.UtcNow.Ticks,
                        Passed = true
                    };

                    // The location is filled in only when the id is null or empty and the location
                    // query yields exactly one entry; in every other case the field is left as
                    // passed.
                    if (string.IsNullOrEmpty(model.LocationId) && mLocationManager.GetAllQuery(uow).Count() == 1)
                    {
                        var onlyLocation = mLocationManager.GetAllQuery(uow).First();
                        model.LocationId = onlyLocation.Id;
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
            return PerformTask("EmergencyPowerSupplyTestController.SetData", (ct) =>
            {
                // A validation failure returns an error result before the database is opened for
                // writing.
                var err = data.Validate();

                if (err != null)
                {
                    return PackageTaskError<MasterChangeInfo>(err);
                }

                using (var uow = mDbService.CreateWritable(true))
                {
                    // The record is created for the selected farm and committed only if
                    // CreateBySelectedFarm returns without throwing.
                    var per = mManager.CreateBySelectedFarm(uow, data.Model);
                    uow.Commit();
                    return PackageTaskResult(per);
                }
            });
        }

        public List<IObjProperty> GetPropertiesWithData(LocationEmergencyPowerSupplyTest obj)
        {
            // Fields that are already read-only stay so; without write permission every field is
            // made read-only.
            return mManager.GetPropertyListAndInit(obj).Select(p =>
            {
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                return p;
            }).ToList();
        }

        #region CANCEL

        /// <summary>
        /// Forwards the interface's cancel call to the base controller's CancelAllRequests.
        /// </summary>
        void IHouseActivityAddController<LocationEmergencyPowerSupplyTest>.CancelAllRequests()
        {
            base.CancelAllRequests();
        }

        #endregion
    }
}
