/*
 * Prepares a new cleaning record for entry and saves it. GetData builds an unsaved
 * LocationCleaning with default values. It also fills in a cleaning substance, service provider or
 * location when exactly one candidate exists, and pairs the record with its property list. SetData
 * validates the edited model, creates the record inside a writable unit and commits that unit
 * before returning the result. GetPropertiesWithData supplies the property list for GetData and
 * makes every property read-only when write permission is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Locations;
using MOB.Common.DB;
using MOB.Common.Error;
using MILEZO.MOB.Data.Locations.Activities.Cleanings;
using MILEZO.MOB.Data.Locations.Activities.Cleanings.Properties;
using MILEZO.MOB.Data.Masterdata.CleaningSubstances;
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MOB.Common.TaskAction;
using MILEZO.MOB.Data.Permissions;
using Resources = MILEZO.MOB.Plugins.Houses.Core.Resources.HousesStrings;


namespace MILEZO.MOB.Plugins.Houses.Core.Activities.Cleanings
{
    public class CleaningAddController : CoreController, IHouseActivityAddController<LocationCleaning>
    {
        private readonly IDatabaseService mDbService;
        private readonly LocationCleaningManager mCleaningManager;
        private readonly CleaningSubstanceManager mCleaningSubstanceManager;
        private readonly ServiceProviderManager mServiceProviderManager;
        private readonly LocationManager mLocationManager;
        public string Title => Resources.HousesStrings.Cleaning_Title;
        /// <summary>
        /// Evaluated on every access, including once per property inside GetPropertiesWithData, so
        /// it reflects the permission at the moment the list is built.
        /// </summary>
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY);

        public CleaningAddController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, LocationCleaningManager cleaningManager, CleaningSubstanceManager cleaningSubstanceManager, ServiceProviderManager serviceProviderManager, LocationManager locationManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mCleaningManager = cleaningManager;
            mCleaningSubstanceManager = cleaningSubstanceManager;
            mServiceProviderManager = serviceProviderManager;
            mLocationManager = locationManager;
        }

        /// <summary>
        /// Builds an unsaved cleaning. If locationId is null or empty, a location is filled in only
        /// when the database holds exactly one.
        /// </summary>
        public Task<MilezoEventArgs<ModelData<LocationCleaning>>> GetData(string locationId)
        {
            return PerformTask(nameof(CleaningAddController) + "." + nameof(GetData), ct =>
            {
                using (var unit = mDbService.CreateReadable())
                {
                    // The activity time defaults to the current UTC time in ticks, and the dosage
                    // starts at 0.01.
                    var cleaning = new LocationCleaning
                    {
                        LocationId = locationId,
                        ActivityTick = DateTime.UtcNow.Ticks,
                        Dosage = 0.01M
                    };

                    // The substance is prefilled only when the selected farm has exactly one; with
                    // zero or several, the id stays unset and must be chosen. The query is
                    // evaluated twice, once to count and once to take the element.
                    if (mCleaningSubstanceManager.GetDataQueryBySelectedFarm(unit).Count() == 1)
                    {
                        var substance = mCleaningSubstanceManager.GetDataQueryBySelectedFarm(unit).First();
                        cleaning.CleaningSubstanceId = substance.Id;
                    }
                    if (mServiceProviderManager.GetDataQueryBySelectedFarm(unit).Count() == 1)
                    {
                        var provider = mServiceProviderManager.GetDataQueryBySelectedFarm(unit).First();
                        cleaning.ServiceProviderId = provider.Id;
                    }
                    // A location passed by the caller always wins. The single-location fallback
                    // applies only when none was given, and it queries all locations rather than
                    // only the selected farm's.
                    if (string.IsNullOrEmpty(cleaning.LocationId) && mLocationManager.GetAllQuery(unit).Count() == 1)
                    {
                        var location = mLocationManager.GetAllQuery(unit).First();
                        cleaning.LocationId = location.Id;
                    }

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
            return PerformTask("CleaningController" + "." + nameof(SetData), ct =>
            {
                // A validation failure returns the error before any writable unit is opened, so
                // nothing is written.
                var error = data.Validate();
                if (error != null)
                    return PackageTaskError<MasterChangeInfo>(error);

                using (var unit = mDbService.CreateWritable(true))
                {
                    var changeInfo = mCleaningManager.CreateBySelectedFarm(unit, data.Model);
                    unit.Commit();
                    return PackageTaskResult(changeInfo);
                }
            });
        }

        public List<IObjProperty> GetPropertiesWithData(LocationCleaning obj)
        {
            return mCleaningManager.GetPropertyListAndInit(obj).Select(p => {
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                return p;
            }).ToList();
        }

        void IHouseActivityAddController<LocationCleaning>.CancelAllRequests() => base.CancelAllRequests();
    }
}
