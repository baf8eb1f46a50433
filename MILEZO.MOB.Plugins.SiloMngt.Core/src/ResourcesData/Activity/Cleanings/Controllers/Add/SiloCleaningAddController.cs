/*
 * Builds and saves a new silo cleaning record for an add screen. GetData creates a fresh
 * SiloCleaning stamped with the current UTC ticks and a default dosage. For the selected farm, it
 * presets the service provider, silo and cleaning substance where there is a single obvious
 * choice, then returns the model with its property list. SetData validates the edited model and
 * writes it in one writable unit of work. Both run through PerformTask on the medium priority
 * scheduler, and every property list passes through GetPropertiesWithData, which adds the
 * write-permission check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Silos.Activities.Cleanings;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MOB.Common;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.Activity.Cleanings.Controllers.Add
{
    public class SiloCleaningAddController : CoreController
    {
        private readonly IDatabaseService mDbService;
        private readonly SiloCleaningManager mCleaningActivityManager;
        private readonly Data.Silos.SiloManager mSiloManager;
        private readonly Data.Masterdata.CleaningSubstances.CleaningSubstanceManager mCleaningSubstanceManager;
        private readonly Data.Masterdata.ServiceProviders.ServiceProviderManager mServiceProviderManager;

        public String Title { get { return SiloMngtStrings.Cleaning_Title;} }
        /// <summary>
        /// evaluated on each access, so a permission change shows up the next time properties are
        /// built.
        /// </summary>
        public Boolean HasWritePermission { get { return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO_ACTIVITY); } }

        public SiloCleaningAddController(ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService, SiloCleaningManager cleaningActivityManager, Data.Silos.SiloManager siloManager,
            Data.Masterdata.CleaningSubstances.CleaningSubstanceManager cleaningSubstanceManager,
            Data.Masterdata.ServiceProviders.ServiceProviderManager serviceProviderManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mCleaningActivityManager = cleaningActivityManager;
            mSiloManager = siloManager;
            mCleaningSubstanceManager = cleaningSubstanceManager;
            mServiceProviderManager = serviceProviderManager;
        }

        public Task<MilezoEventArgs<ModelData<SiloCleaning>>> GetData(String siloId)
        {
            // the work runs on the scheduler passed to the base class, and the result or error
            // comes back wrapped in MilezoEventArgs.
            return PerformTask(
                "SiloCleaningAddController.GetData",
                ct =>
                {
                    using (var unitOfWork = mDbService.CreateReadable())
                    {
                        // the siloId argument may be null or empty; the silo default below handles
                        // that case.
                        var newObj = new SiloCleaning()
                        {
                            SiloId = siloId,
                            ActivityTick = DateTime.UtcNow.Ticks,
                            Dosage = 0.01M
                        };

                        // use the only existing ServiceProvider entry by default
                        if (mServiceProviderManager.GetDataQueryBySelectedFarm(unitOfWork).Count() == 1)
                        {
                            // only reached when the farm has exactly one service provider, so
                            // First takes that single entry; with zero or several the field stays
                            // unset for the user to choose.
                            var sp = mServiceProviderManager.GetDataQueryBySelectedFarm(unitOfWork).First();
                            newObj.ServiceProviderId = sp.Id;
                        }

                        // As default get a silo with capacity
                        if (String.IsNullOrEmpty(newObj.SiloId))
                        {
                            // only runs when no silo was passed in: takes the first farm silo
                            // whose Capacity is set, and leaves SiloId unchanged if there is none.
                            var silo = mSiloManager.GetDataQueryBySelectedFarm(unitOfWork)
                                .Where(x => x.Capacity != null)
                                .FirstOrDefault();
                            if (silo != null)
                            {
                                newObj.SiloId = silo.Id;
                            }
                        }

                        // use the only existing CleaningSubstance entry by default
                        if (mCleaningSubstanceManager.GetDataQueryBySelectedFarm(unitOfWork).Count() == 1)
                        {
                            // same rule as the service provider: preset only when exactly one
                            // substance exists for the farm.
                            var dose = mCleaningSubstanceManager.GetDataQueryBySelectedFarm(unitOfWork).First();
                            newObj.CleaningSubstanceId = dose.Id;
                        }

                        // package the results
                        var mResults = new ModelData<SiloCleaning>
                        {
                            Model = newObj,
                            Properties = GetPropertiesWithData(newObj),
                        };

                        // package the results
                        return PackageTaskResult(mResults);
                    }
                });
        }

        
        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<SiloCleaning> data)
        {
            return PerformTask(
                "SiloCleaningAddController.SetData",
                ct =>
                {
                    // check the input data
                    var mError = data.Validate();
                    // a validation error returns before any writable unit of work is opened, so
                    // nothing is written.
                    if (mError != null)
                    {
                        // package the error 
                        return PackageTaskError<MasterChangeInfo>(mError);
                    }

                    // Commit is reached only after CreateBySelectedFarm returns; an exception
                    // leaves the block without it.
                    using (var unitOfWork = mDbService.CreateWritable(true))
                    {
                        // execute the task
                        var mTableChange = mCleaningActivityManager.CreateBySelectedFarm(unitOfWork, data.Model);

                        // complete the transaction
                        unitOfWork.Commit();

                        // package the results
                        return PackageTaskResult(mTableChange);
                    }
                });
        }

        public String SaveInstanceState(ModelData<SiloCleaning> data)
        {
            // only the serialized form is kept; the properties are rebuilt on restore.
            return data.Serialize();
        }

        public ModelData<SiloCleaning> RestoreInstanceState(String value)
        {
            var data = value.Deserialize<ModelData<SiloCleaning>>();
            // properties are recomputed from the restored model so their values and read-only
            // flags follow the current data and permission.
            data.Properties = GetPropertiesWithData(data.Model);
            return data;
        }

        
        private List<IObjProperty> GetPropertiesWithData(SiloCleaning obj)
        {
            return mCleaningActivityManager.GetPropertyListAndInit(obj)
                .Select(p =>
                {
                    // the OR can only add read-only, never remove it: a property that is already
                    // read-only stays so, and an editable one becomes read-only when
                    // HasWritePermission is false.
                    p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                    return p;
                })
                .ToList();
        }
    }
}
