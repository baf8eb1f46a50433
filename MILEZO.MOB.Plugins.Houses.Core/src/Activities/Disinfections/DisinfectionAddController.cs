/*
 * Builds and saves new disinfection records for a house location. GetData creates an unsaved
 * LocationDisinfection inside a read-only unit of work. It pre-fills the disinfectant, service
 * provider and location wherever there is exactly one choice, then pairs the record with its
 * property list. The caller edits that data and hands it back to SetData, which validates it and
 * stores it in a writable unit of work. Both methods run through PerformTask on the
 * medium-priority scheduler passed to the base class, and both build properties through
 * GetPropertiesWithData.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Activities.Disinfections;
using MILEZO.MOB.Data.Masterdata.Disinfectants;
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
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
using MILEZO.MOB.Data.Locations.Activities.Disinfections.Properties;

namespace MILEZO.MOB.Plugins.Houses.Core.Activities.Disinfections
{
    public class DisinfectionAddController : CoreController, IHouseActivityAddController<LocationDisinfection>
    {
        private readonly IDatabaseService mDbService;
        private readonly LocationDisinfectionManager mLocationDisinfectionManager;
        private readonly DisinfectantManager mDisinfectantManager;
        private readonly ServiceProviderManager mServiceProviderManager;
        private readonly LocationManager mLocationManager;

        public string Title => Resources.HousesStrings.Disinfection_Title;
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY);

        public DisinfectionAddController(
            ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            LocationDisinfectionManager locationDisinfectionManager,
            DisinfectantManager disinfectantManager,
            ServiceProviderManager serviceProviderManager,
            LocationManager locationManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mLocationDisinfectionManager = locationDisinfectionManager;
            mDisinfectantManager = disinfectantManager;
            mServiceProviderManager = serviceProviderManager;
            mLocationManager = locationManager;
        }

        public Task<MilezoEventArgs<ModelData<LocationDisinfection>>> GetData(string locationId)
        {
            return PerformTask("DisinfectionAddController.GetData", (ct) =>
            {
                using (var uow = mDbService.CreateReadable())
                {
                    // The new record is stamped with the current UTC time in ticks and a preset
                    // dosage, and keeps the passed location id even when that id is null or empty.
                    var model = new LocationDisinfection
                    {
                        LocationId = locationId,
                        ActivityTick = DateTime.UtcNow.Ticks,
                        Dosage = 0.01M
                    };

                    // The disinfectant is pre-selected only when the selected farm's query yields
                    // exactly one entry; with zero or several, the field stays unset for the user
                    // to choose. The query is built a second time to fetch that single entry.
                    if (mDisinfectantManager.GetDataQueryBySelectedFarm(uow).Count() == 1)
                    {
                        var onlyDisinf = mDisinfectantManager.GetDataQueryBySelectedFarm(uow).First();
                        model.CleaningSubstanceId = onlyDisinf.Id;
                    }

                    // The same single-candidate rule applies to the service provider.
                    if (mServiceProviderManager.GetDataQueryBySelectedFarm(uow).Count() == 1)
                    {
                        var onlyServi = mServiceProviderManager.GetDataQueryBySelectedFarm(uow).First();
                        model.ServiceProviderId = onlyServi.Id;
                    }

                    // This fallback runs only when no location id was passed and exactly one
                    // location exists, so a passed id is never replaced.
                    if (string.IsNullOrEmpty(model.LocationId) && mLocationManager.GetAllQuery(uow).Count() == 1)
                    {
                        var onlyLocation = mLocationManager.GetAllQuery(uow).First();
                        model.LocationId = onlyLocation.Id;
                    }

                    var data = new ModelData<LocationDisinfection>()
                    {
                        Model = model,
                        Properties = GetPropertiesWithData(model)
                    };

                    return PackageTaskResult(data);
                }
            });
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<LocationDisinfection> data)
        {
            return PerformTask("DisinfectionController.SetData", (ct) =>
            {
                // A non-null result from Validate returns an error before any writable unit of
                // work is opened.
                var err = data.Validate();

                if (err != null)
                {
                    return PackageTaskError<MasterChangeInfo>(err);
                }

                using (var uow = mDbService.CreateWritable(true))
                {
                    // Commit runs only after CreateBySelectedFarm returns; if that call throws,
                    // Commit is skipped and the exception leaves the using block.
                    var per = mLocationDisinfectionManager.CreateBySelectedFarm(uow, data.Model);
                    uow.Commit();
                    return PackageTaskResult(per);
                }
            });
        }

        public List<IObjProperty> GetPropertiesWithData(LocationDisinfection obj)
        {
            // A property ends up read-only if the manager already marked it so or the user lacks
            // write permission. The permission check can lock fields but never unlocks one.
            // Properties are changed in place and returned in a new list.
            return mLocationDisinfectionManager.GetPropertyListAndInit(obj).Select(p =>
            {
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                return p;
            }).ToList();
        }

        #region CANCEL

        /// <summary>
        /// This explicit interface member forwards to the base CancelAllRequests, so callers that
        /// hold only the interface reach the base cancellation.
        /// </summary>
        void IHouseActivityAddController<LocationDisinfection>.CancelAllRequests()
        {
            base.CancelAllRequests();
        }

        #endregion
    }
}
