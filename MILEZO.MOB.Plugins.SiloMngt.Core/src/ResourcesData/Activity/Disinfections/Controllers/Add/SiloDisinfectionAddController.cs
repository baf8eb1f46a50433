/*
 * Prepares and saves a new silo disinfection record. GetData builds an unsaved SiloDisinfection
 * with defaults, filling in the silo, disinfectant and service provider from the selected farm's
 * data when the choice is clear. It returns the object with its property list and opens only a
 * readable unit of work, so nothing is written there. SetData validates the edited ModelData, then
 * in a writable unit of work hands the model to the disinfection manager to create it for the
 * selected farm before committing. On top of any read-only flags the manager sets, every field
 * becomes read-only when the user lacks silo-activity write permission.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using MOB.Common.DB;
using MOB.Common.TaskAction;

using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.Activities.Disinfections;
using MILEZO.MOB.Data.Silos.Activities.Disinfections.Property;
using MILEZO.MOB.Data.Masterdata.Disinfectants;
using MILEZO.MOB.Data.Masterdata.ServiceProviders;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.ResourcesData.Activity.Disinfections.Controllers.Add
{
    public class SiloDisinfectionAddController : CoreController
    {
        private readonly IDatabaseService mDbService;
        private readonly SiloDisinfectionManager mDisinfectionActivityManager;
        private readonly SiloManager mSiloManager;
        private readonly DisinfectantManager mDisinfectantManager;
        private readonly ServiceProviderManager mServiceProviderManager;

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
        /// The base controller gets the medium-priority scheduler. The silo, disinfectant and
        /// service provider managers are needed only to pick defaults in GetData.
        /// </summary>
        public SiloDisinfectionAddController(
            ITaskSchedulerProvider schedulerProvider,
            IDatabaseService dbService,
            SiloDisinfectionManager disinfectionActivityManager,
            SiloManager siloManager,
            DisinfectantManager disinfectantManager,
            ServiceProviderManager serviceProviderManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mDisinfectionActivityManager = disinfectionActivityManager;
            mSiloManager = siloManager;
            mDisinfectantManager = disinfectantManager;
            mServiceProviderManager = serviceProviderManager;
        }

        public Task<MilezoEventArgs<ModelData<SiloDisinfection>>> GetData(string siloId)
        {
            return PerformTask(
                "SiloDisinfectionAddController.GetData",
                (ct) =>
                {
                    using (DatabaseUnitOfWork uow = mDbService.CreateReadable())
                    {
                        // ActivityTick holds the current UTC time as DateTime ticks. The dosage
                        // starts at 0.01 rather than zero.
                        SiloDisinfection obj = new SiloDisinfection()
                        {
                            SiloId = siloId,
                            ActivityTick = DateTime.UtcNow.Ticks,
                            Dosage = 0.01m
                        };

                        // A null or empty siloId falls back to the farm's first silo that has a
                        // Capacity value. If there is no such silo, SiloId stays as it was passed.
                        if (String.IsNullOrEmpty(obj.SiloId))
                        {                    
                            //Chọn 1 silo, set silo id mặc định
                            Silo firstSilo = mSiloManager.GetDataQueryBySelectedFarm(uow).Where(x => x.Capacity != null).FirstOrDefault();
                            if (firstSilo != null)
                            {
                                obj.SiloId = firstSilo.Id;
                            }
                        }
                        // A disinfectant is preselected only when the selected farm has exactly
                        // one. With zero, or with several (a Count of 2, for example),
                        // DisinfectantId stays unset for the user to choose. The query is built
                        // again for First after Count.
                        if (mDisinfectantManager.GetDataQueryBySelectedFarm(uow).Count() == 1)
                        {
                            Disinfectant firstDisinfectant = mDisinfectantManager.GetDataQueryBySelectedFarm(uow).First();
                            obj.DisinfectantId = firstDisinfectant.Id;
                        }
                        // The service provider follows the same rule: it is filled only when the
                        // farm has exactly one, otherwise ServiceProviderId stays unset.
                        if (mServiceProviderManager.GetDataQueryBySelectedFarm(uow).Count() == 1)
                        {
                            ServiceProvider firstServiceProvider = mServiceProviderManager.GetDataQueryBySelectedFarm(uow).First();
                            obj.ServiceProviderId = firstServiceProvider.Id;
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
                "SiloDisinfectionAddController.SetData",
                (ct) =>
                {
                    // Validation happens before the writable unit of work is created, so a
                    // rejected model never opens a write.
                    global::MOB.Common.Error.MobErrorInfo error = data.Validate();
                    if (error != null)
                    {
                        return PackageTaskError<MasterChangeInfo>(error);
                    }

                    using (DatabaseUnitOfWork uow = mDbService.CreateWritable(true))
                    {
                        // The whole model, not a set of dirty properties, goes to the manager,
                        // which creates the record under the selected farm.
                        MasterChangeInfo info = mDisinfectionActivityManager.CreateBySelectedFarm(uow, data.Model);

                        // The commit comes only after the create call returns, and the packaged
                        // result is the manager's change info.
                        uow.Commit();
                        return PackageTaskResult(info);
                    }

                }
            );
        }

        public List<IObjProperty> GetPropertiesWithData(SiloDisinfection obj)
        {
            List<IObjProperty> properties = mDisinfectionActivityManager.GetPropertyListAndInit(obj);

            // Unlike the edit controllers, this one does not lock the silo field, so a new
            // record's silo can still be chosen. ToList runs the mutating Select at once. A field
            // stays read-only if the manager marked it, and without write permission every field
            // becomes read-only.
            return properties.Select(p => {
                p.Metadata.ReadOnly = (p.Metadata.ReadOnly || !HasWritePermission);
                return p; 
            }).ToList();
        }
    }
}
