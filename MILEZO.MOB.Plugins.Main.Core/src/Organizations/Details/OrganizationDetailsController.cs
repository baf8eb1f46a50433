/*
 * Loads the app's selected organization with its display properties and saves edited properties
 * back. GetData and SetData each run as a task on the medium-priority scheduler, keyed by class
 * and method name. Reads use a readable unit of work; writes validate first and then commit a
 * writable one. Whenever properties are built, on load or on restoring saved state, they are made
 * read-only if the user lacks organization write permission.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Main.Core.Organizations.Details
{
    public class OrganizationDetailsController : CoreController
    {
        private readonly IDatabaseService mDbService;
        private readonly IMilezoAppService mAppService;
        private readonly OrganizationManager mOrganizationManager;

        public OrganizationDetailsController(IDatabaseService dbService, ITaskSchedulerProvider schedulerProvider,  IMilezoAppService appService, OrganizationManager organizationManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mAppService = appService;
            mOrganizationManager = organizationManager;
        }

        public string Title => Resources.MainStrings.OrganizationDetails_Title;

        /// <summary>
        /// Re-evaluated on every read, so property lists built later pick up a change in
        /// permission.
        /// </summary>
        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_ORG);

        public Task<MilezoEventArgs<ModelData<Organization>>> GetData()
        {
            var taskId = nameof(OrganizationDetailsController) + "." + nameof(GetData);
            return PerformTask(taskId, ct =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    var selectedOrganization = mAppService.GetSelectedOrganization(readableDb);
                    if (selectedOrganization == null)
                    {
                        // With no selected organization the task returns a null-object error
                        // rather than an empty model.
                        return PackageTaskNullObjError<ModelData<Organization>>();
                    }
                    var organizationData = new ModelData<Organization>
                    {
                        Model = selectedOrganization,
                        Properties = GetPropertiesWithData(selectedOrganization)
                    };

                	return PackageTaskResult(organizationData);
                }
            });
        }

        public Task<MilezoEventArgs<MasterChangeInfo>> SetData(ModelData<Organization> data)
        {
            var taskId = nameof(OrganizationDetailsController) + "." + nameof(SetData);
            return PerformTask(taskId, ct =>
            {
                // Validation runs before any database is opened, so an invalid model never reaches
                // the store.
                var validationError = data.Validate();
                if (validationError != null)
                {
                    return PackageTaskError<MasterChangeInfo>(validationError);
                }

                using (var db = mDbService.CreateWritable(true))
                {
                    // Only the properties reported dirty are sent to the manager, and Commit
                    // follows the update, so nothing is committed if UpdateData throws.
                    var masterChangeInfo = mOrganizationManager.UpdateData(db, data.Model.Id, data.GetDirtyProperties());
                	db.Commit();
                    
                    return PackageTaskResult(masterChangeInfo);
                }
            });
        }

        public string SaveInstanceState(ModelData<Organization> data)
        {
            return data.Serialize();
        }

        public ModelData<Organization> RestoreInstance(string value)
        {
            // restoring the saved state to it's original state before going into a different screen
            var data = value.Deserialize<ModelData<Organization>>();

            // Properties are rebuilt from the restored model rather than kept from the saved text,
            // so the read-only flags follow the current write permission.
            data.Properties = GetPropertiesWithData(data.Model);

            return data;
        }

        private List<IObjProperty> GetPropertiesWithData(Organization obj)
        {
            return mOrganizationManager.GetPropertyListAndInit(obj).Select(p =>
                {
                    // The OR keeps fields that are already read-only, and missing permission
                    // forces every field read-only; for example, ReadOnly false with no permission
                    // becomes true, while ReadOnly true stays true either way.
                    p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                	return p;
                }
            ).ToList();
        }

    }
}
