/*
 * Builds a new pest-control activity with sensible defaults for the add form, and saves it.
 * GetData starts from the given location, the current UTC time and a fixed dosage, then fills in
 * the service provider, pesticide and (if no location was given) location, but only when exactly
 * one candidate exists. SetData validates the edited model before creating the row and committing
 * it. Both run as named tasks through the base class. GetPropertiesWithData is shared by GetData
 * and callers, and makes every property read-only when the user lacks activity write permission.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Activities.PestControls;
using MILEZO.MOB.Data.Masterdata.Pesticides;
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.Houses.Core.Activities;

using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using MOB.Common.Util;

namespace MILEZO.MOB.Plugins.Houses.Core.Activities.PestControls
{
    public class PestControlAddController : CoreController, IHouseActivityAddController<LocationPestControl>
    {
        /// <summary>
        /// The location, service-provider and pesticide managers are used only to pick defaults in
        /// GetData; the pest-control manager does the create and builds the property list.
        /// </summary>
        private readonly IDatabaseService mDbService;
        private readonly LocationPestControlManager mPestControlManager;
        private readonly LocationManager mLocationManager;
        private readonly ServiceProviderManager mServiceProviderManager;
        private readonly PesticideManager mPesticideManager;

        public string Title => Resources.HousesStrings.PestControl_Title;
        /// <summary>
        /// Evaluated on every read, so a permission change takes effect the next time the property
        /// list is built.
        /// </summary>
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY);

        public PestControlAddController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, LocationPestControlManager pestControlManager,
            ServiceProviderManager serviceProviderManager, PesticideManager pesticideManager, LocationManager locationManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mPestControlManager = pestControlManager;

            mServiceProviderManager = serviceProviderManager;
            mPesticideManager = pesticideManager;
            mLocationManager = locationManager;
        }

        public Task<MilezoEventArgs<ModelData<LocationPestControl>>> GetData(string locationId)
        {
            return PerformTask<MilezoEventArgs<ModelData<LocationPestControl>>>(nameof(PestControlAddController) + "." + nameof(GetData), (ct) =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    // ActivityTick is the current UTC time in ticks. LocationId may be null or
                    // empty when the caller has no location, which the fallback below handles.
                    var properties = new LocationPestControl
                    {
                        LocationId = locationId,
                        ActivityTick = System.DateTime.UtcNow.Ticks,
                        Dosage = 0.01m
                    };

                    // Set default values for ServiceProviderId
                    if (mServiceProviderManager.GetDataQueryBySelectedFarm(readableDb).Count() == 1)
                    {
                        // Preselected only when the selected farm has exactly one service
                        // provider; with zero or several, ServiceProviderId stays as constructed.
                        // The query is run a second time to fetch that single row.
                        var firstServiceProvider = mServiceProviderManager.GetDataQueryBySelectedFarm(readableDb).First();
                        properties.ServiceProviderId = firstServiceProvider.Id;
                    }

                    // Set default values for PesticideId
                    if (mPesticideManager.GetDataQueryBySelectedFarm(readableDb).Count() == 1)
                    {
                        // Same one-candidate rule as the service provider: with one pesticide for
                        // the selected farm its Id is used, otherwise PesticideId is left
                        // untouched.
                        var firstPesticide = mPesticideManager.GetDataQueryBySelectedFarm(readableDb).First();
                        properties.PesticideId = firstPesticide.Id;
                    }

                    // Set default values for LocationId
                    if (string.IsNullOrEmpty(properties.LocationId))
                    {
                        // Used only when the caller passed no location. Unlike the two lookups
                        // above, this counts the rows from GetAllQuery rather than a
                        // by-selected-farm query, and picks a location only if exactly one is
                        // returned.
                        if (mLocationManager.GetAllQuery(readableDb).Count() == 1)
                        {
                            var location = mLocationManager.GetAllQuery(readableDb).First();
                            properties.LocationId = location.Id;
                        }
                    }

                    // The property list is built after all defaults are set, so it is initialized
                    // from the filled-in object rather than the bare one.
                    var model = new ModelData<LocationPestControl>
                    {
                        Model = properties,
                        Properties = GetPropertiesWithData(properties)
                    };

                    return PackageTaskResult(model);
                }
            });
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<LocationPestControl> data)
        {
            return PerformTask<MilezoEventArgs<MasterChangeInfo>>("PestControlController." + nameof(SetData), (ct) =>
            {
                // A validation error is returned as a task error before any database unit of work
                // is opened, so nothing is written.
                var validationError = data.Validate();
                if (validationError != null)
                {
                    return PackageTaskError<MasterChangeInfo>(validationError);
                }

                using (var writableDb = mDbService.CreateWritable(true))
                {
                    // Commit follows the create inside the using block. If CreateBySelectedFarm
                    // throws, Commit is never reached and no result is packaged.
                    var newId = mPestControlManager.CreateBySelectedFarm(writableDb, data.Model);
                    writableDb.Commit();
                    return PackageTaskResult(newId);
                }
            });
        }

        public List<Data.Property.IObjProperty> GetPropertiesWithData(LocationPestControl obj)
        {
            return mPestControlManager.GetPropertyListAndInit(obj).Select(p =>
            {
                // OR keeps any property that is already read-only locked. Without write permission
                // every property becomes read-only, e.g. ReadOnly false with no permission gives
                // true.
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                return p;
            })
            .ToList();
        }

        /// <summary>
        /// The explicit interface member forwards to the base class's CancelAllRequests, so callers
        /// holding only the interface reach the same cancellation.
        /// </summary>
        void IHouseActivityAddController<LocationPestControl>.CancelAllRequests()
        {
            CancelAllRequests();
        }
    }
}
