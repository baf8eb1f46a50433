/*
 * Builds the list of organizations a user can choose from, keeping only those that own at least
 * one farm, along with the id of the currently selected organization. GetOrganizationInfo reads
 * the local database only. GetOrganizationInfoFromServer first refreshes organization data through
 * the API, except in demo mode, then builds the same result and raises DataUpdated. Both paths go
 * through CreateResult, which pairs each listed organization with an initialized name property.
 * Saved state keeps the list, and restoring it rebuilds the properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Common.Plugins;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.App;
using MILEZO.MOB.Core.Data.Overview;
using MILEZO.MOB.Core.DataLoader;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Organizations.Property;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MOB.Common.Data;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Main.Core.Organizations.Selection
{
    public class OrganizationSelectionController : CoreController
    {
        private OrganizationApiManager mOrgApiManager;
        private IMilezoAppService mAppService;
        private OrganizationManager mOrganizationManager;
        private FarmManager mFarmManager;
        private IDatabaseService mDbService;
        private ApplicationSettings mAppSettings;

        public OrganizationSelectionController(ITaskSchedulerProvider schedulerProvider, OrganizationApiManager orgApiManager, IMilezoAppService appService,  OrganizationManager organizationManager, FarmManager farmManager, IDatabaseService dbService, ApplicationSettings appSettings)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mOrgApiManager = orgApiManager;
            mAppService = appService;
            mOrganizationManager = organizationManager;
            mFarmManager = farmManager;
            mDbService = dbService;
            mAppSettings = appSettings;
        }

        //
        // UI Access
        //

        #region UI Access

        public Task<MilezoEventArgs<OrganizationInfo>> GetOrganizationInfo()
        {
            var taskId = nameof(OrganizationSelectionController) + "." + nameof(GetOrganizationInfo);
            // The work is synchronous, so the result is wrapped in a completed task.
            return PerformTask(taskId, (_) =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    // CreateResult reads through the unit of work, so it must run before the using
                    // block disposes it.
                    return Task.FromResult(CreateResult(readableDb));
                }
            });
        }


        #endregion
   
        #region State Management

        public string SaveInstanceState(OrganizationInfo data)
        {
            return data.Serialize();
        }

        public OrganizationInfo RestoreInstanceState(string value)
        {
            // restoring the saved state to it's original state before going into a different screen
            var data = value.Deserialize<OrganizationInfo>();

            // OrganizationList.Properties should be re-initialized to bind back to UI object
            data.OrganizationList.Properties = InitializeOrganizationProperties(data.OrganizationList.Objs);

            return data;
        }


        #endregion

        #region "Private Methods"
        

        /// <summary>
        /// compile all necessary data after the api calls and db calls are done so that the plugin can properly display all necessary data
        /// </summary>
        private  MilezoEventArgs<OrganizationInfo> CreateResult(DatabaseUnitOfWork readableDb)
        {
            var milezoEventArgs = new MilezoEventArgs<OrganizationInfo>();
            
            var organizationInfo = new OrganizationInfo();
            
            // SelectedOrganizationId stays unset when nothing is selected. A selected organization
            // without farms is dropped by the filter below while its id is still reported.
            var organization = mAppService.GetSelectedOrganization(readableDb);
            if (organization != null)
            {
                organizationInfo.SelectedOrganizationId = organization.Id;
            }
            // Both full tables are loaded into memory so the farm filter can run as a plain
            // in-memory comparison.
            var organizations = mOrganizationManager.GetAllQuery(readableDb).ToList();
            var allFarms = mFarmManager.GetAllQuery(readableDb).ToList();
            organizations = FilterOrganizationOnlyHasFarm(organizations, allFarms);

            var properties = InitializeOrganizationProperties(organizations);

            organizationInfo.OrganizationList = new UiModelOverview<Organization>{Objs = organizations, Properties = properties};

            milezoEventArgs.Data = organizationInfo;
            
            return milezoEventArgs;
        }

        /// <summary>
        /// Keeps an organization if any farm's OrgId equals its Id, preserving the query order. For
        /// example, organizations A, B and C with farms owned by A, A and C yield A and C. Each
        /// organization scans the whole farm list, so the cost grows with organizations times
        /// farms.
        /// </summary>
        private List<Organization> FilterOrganizationOnlyHasFarm(List<Organization> organizations, List<Farm> farms)
        {
            var organizationsHasFarms = new List<Organization>();
            foreach (var organization in organizations)
            {
                if (farms.Count(p => p.OrgId == organization.Id) > 0)
                {
                    organizationsHasFarms.Add(organization);
                }
            }
            return organizationsHasFarms;
        }


        /// <summary>
        /// Creates one name property per organization in list order, so the property at index i
        /// belongs to the organization at index i.
        /// </summary>
        private List<BaseObjProperty<Organization>> InitializeOrganizationProperties(List<Organization> objList)
        {
            var propertyList = new List<BaseObjProperty<Organization>>();

            foreach (var organization in objList)
            {
                // Initialize is called after Obj is assigned, so the property is set up from its
                // organization.
                var nameProperty = new NameProperty {Obj = organization};
                nameProperty.Initialize();
                propertyList.Add(nameProperty);
            }

            return propertyList;
        }

        #endregion

        //
        // Event Handling
        //
        #region Data Updaters

        public event Action<MilezoEventArgs<OrganizationInfo>> DataUpdated;
        
        public Task<MilezoEventArgs<OrganizationInfo>> GetOrganizationInfoFromServer()
        {
            var taskId = nameof(OrganizationSelectionController) + "." + nameof(GetOrganizationInfoFromServer);
            return PerformTask(taskId, async ct =>
            {
                // In demo mode the API refresh is skipped and the result comes from local data
                // only.
                if (!mAppSettings.IsDemo)
                {
                    var orgDataEvent = await mOrgApiManager.GetUpdatedData(ct);
                    if (!orgDataEvent.IsSuccess)
                    {
                        // An API failure is passed back directly, so no local read happens and
                        // DataUpdated is not raised.
                        return new MilezoEventArgs<OrganizationInfo>(orgDataEvent);
                    }
                }

                using (var readableDb = mDbService.CreateReadable())
                {
                    // The local database is read after the API call, so the result includes
                    // whatever the refresh stored.
                    var organizationInfo = CreateResult(readableDb);

                    // any data the subscribes want to reflect from the work done on API calls and/or DB calls
                    DataUpdated?.Invoke(organizationInfo);

                    // Subscribers have already run by this point, while the unit of work was still
                    // open.
                    return organizationInfo;
                }
            });
        }
        
        #endregion

    }
}
