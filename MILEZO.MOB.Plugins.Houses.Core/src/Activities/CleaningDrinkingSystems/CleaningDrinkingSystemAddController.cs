/*
 * Prepares and saves a new cleaning-drinking-system activity. GetData builds an unsaved model
 * stamped with the current UTC time and a starting dosage. Where a lookup has exactly one
 * candidate, it fills in the cleaning substance, service provider or location, then pairs the
 * model with its editable property list. SetData validates the edited model, creates it in a
 * writable unit of work and commits. Every property becomes read-only when the user lacks the
 * write-location-activity permission. Both operations run through the base controller's
 * PerformTask, and the base gets the medium-priority scheduler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Data.Masterdata.CleaningSubstances;
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.Houses.Core.Resources;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using MOB.Common.DB;

namespace MILEZO.MOB.Plugins.Houses.Core.Activities.CleaningDrinkingSystems
{
    public class CleaningDrinkingSystemAddController : MILEZO.MOB.Core.CoreController, IHouseActivityAddController<LocationCleaningDrinkingSystem>
    {
        readonly IDatabaseService mDbService;
        readonly LocationCleaningDrinkingSystemManager mCleaningDrinkingSystemManager;
        readonly CleaningSubstanceManager mCleaningSubstanceManager;
        readonly ServiceProviderManager mServiceProviderManager;
        readonly LocationManager mLocationManager;

        public string Title { get { return HousesStrings.CleaningDrinkingSystem_Title; } }

        public bool HasWritePermission
        {
            get { return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY); }
        }

        public CleaningDrinkingSystemAddController(ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            LocationCleaningDrinkingSystemManager cleaningDrinkingSystemManager,
            CleaningSubstanceManager cleaningSubstanceManager,
            ServiceProviderManager serviceProviderManager,
            LocationManager locationManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mCleaningDrinkingSystemManager = cleaningDrinkingSystemManager;
            mCleaningSubstanceManager = cleaningSubstanceManager;
            mServiceProviderManager = serviceProviderManager;
            mLocationManager = locationManager;
        }
        
        public Task<MilezoEventArgs<ModelData<LocationCleaningDrinkingSystem>>> GetData(string locationId)
        {
            return PerformTask("CleaningDrinkingSystemAddController.GetData",
                (CancellationToken ct) =>
                {
                    using (DatabaseUnitOfWork unitOfWork = mDbService.CreateReadable())
                    {
                        // ActivityTick holds DateTime.UtcNow.Ticks, so the activity is dated at
                        // the moment the form is opened. The dosage starts at 0.01 rather than
                        // zero.
                        var cleaningDrinkingSystem = new LocationCleaningDrinkingSystem
                        {
                            LocationId = locationId,
                            ActivityTick = DateTime.UtcNow.Ticks,
                            Dosage = 0.01m
                        };
                        // A value is preselected only when the selected farm has exactly one
                        // substance. With zero or several, CleaningSubstanceId stays unset and the
                        // user must choose. For example, a farm with two substances gets no
                        // default. The query runs twice: once to count and once to take the first.
                        if (mCleaningSubstanceManager.GetDataQueryBySelectedFarm(unitOfWork).Count() == 1)
                        {
                            var cleaningSubstance = mCleaningSubstanceManager
                                .GetDataQueryBySelectedFarm(unitOfWork).First();
                            cleaningDrinkingSystem.CleaningSubstanceId = cleaningSubstance.Id;
                        }
                        // Uses the same exactly-one rule as the substance, applied to the selected
                        // farm's service providers.
                        if(mServiceProviderManager.GetDataQueryBySelectedFarm(unitOfWork).Count() == 1)
                        {
                            var serviceProvider = mServiceProviderManager.GetDataQueryBySelectedFarm(unitOfWork).First();
                            cleaningDrinkingSystem.ServiceProviderId = serviceProvider.Id;
                        }
                        // A location is picked only when the caller passed a null or empty
                        // locationId. A passed id is kept even when several locations exist. This
                        // lookup uses GetAllQuery, not a selected-farm query, and fills the id
                        // only if that query yields exactly one location.
                        if (string.IsNullOrEmpty(cleaningDrinkingSystem.LocationId) && 
                            mLocationManager.GetAllQuery(unitOfWork).Count() == 1)
                        {
                            var location = mLocationManager.GetAllQuery(unitOfWork).First();
                            cleaningDrinkingSystem.LocationId = location.Id;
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
            return PerformTask("CleaningDrinkingSystemController.SetData",
                (CancellationToken ct) =>
                {
                    // Validation runs before any writable unit of work is opened, so an invalid
                    // model returns its error without touching the database.
                    MobErrorInfo validateError = data.Validate();
                    if (validateError != null)
                    {
                        return PackageTaskError<MasterChangeInfo>(validateError);
                    }
                    using (DatabaseUnitOfWork unitOfWork = mDbService.CreateWritable(true))
                    {
                        // The unit of work is committed only after CreateBySelectedFarm returns.
                        // If creation throws, Commit is never reached.
                        MasterChangeInfo masterChange = 
                            mCleaningDrinkingSystemManager.CreateBySelectedFarm(unitOfWork, data.Model);
                        unitOfWork.Commit();

                        return PackageTaskResult(masterChange);
                    }
                });
        }
        
        /// <summary>
        /// Takes the manager's initialized property list for the model and applies the permission
        /// check to each property.
        /// </summary>
        public List<IObjProperty> GetPropertiesWithData(LocationCleaningDrinkingSystem obj)
        {
            var props = mCleaningDrinkingSystemManager.GetPropertyListAndInit(obj);

            return props.Select(p => 
                {
                    // The |= only ever adds read-only. A property the manager already marked
                    // read-only stays so, and without write permission every property becomes
                    // read-only.
                    p.Metadata.ReadOnly |= !HasWritePermission;
                    return p;
                })
                .ToList();
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the base controller's
        /// CancelAllRequests.
        /// </summary>
        void IHouseActivityAddController<LocationCleaningDrinkingSystem>.CancelAllRequests()
        {
            base.CancelAllRequests();
        }
    }
}
