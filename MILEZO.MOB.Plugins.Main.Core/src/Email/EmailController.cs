/*
 * Backs an email form. GetData builds an EmailData prefilled with the current user's name and
 * address and the selected organization's name, and pairs it with the property list EmailManager
 * builds for that model. SetData validates the edited model and posts it through EmailApiManager
 * only when validation passes. Both run through PerformTask on the medium-priority scheduler.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Email;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Plugins.Main.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Main.Core.Email
{
    public class EmailController : CoreController
    {

        private readonly IDatabaseService mDbService;
        private readonly EmailManager mEmailManager;
        private readonly EmailApiManager mEmailApiManager;

        private readonly MILEZOUserManager mUserManager;
        private readonly OrganizationManager mOrganizationManager;
        private readonly ApplicationSettings mAppSettings;

        public string Title => MainStrings.Email_Title;

        public EmailController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, EmailManager emailManager
            , EmailApiManager emailApiManager, MILEZOUserManager userManager, OrganizationManager organizationManager,
            ApplicationSettings appSettings) 
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            this.mDbService = dbService;
            this.mEmailManager = emailManager;
            this.mEmailApiManager = emailApiManager;

            this.mUserManager = userManager;
            this.mOrganizationManager = organizationManager;
            this.mAppSettings = appSettings;
        }

        public Task<MilezoEventArgs<ModelData<EmailData>>> GetData()
        {
            return PerformTask("EmailController.GetData", async ct =>
            {
                EmailData emailData = new EmailData();
                // The model is filled before the property list is built, so the properties start
                // from the prefilled values.
                UpdateGetObject(emailData);

                return new MilezoEventArgs<ModelData<EmailData>>()
                {
                    Data = new ModelData<EmailData>()
                    {
                        Model = emailData,
                        Properties = mEmailManager.GetPropertyListAndInit(emailData)
                    }
                };
            }
            );
        }

        /// <summary>
        /// Fields keep their defaults when there is no current user or the selected organization is
        /// not found, so the form can still open partly empty. Only the organization lookup uses
        /// the readable unit of work; the current user comes from the user manager.
        /// </summary>
        private void UpdateGetObject(EmailData obj)
        {
            using (DatabaseUnitOfWork readOnlyDb = mDbService.CreateReadable())
            {
                User currUser = mUserManager.GetCurrentUser();
                if (currUser != null)
                {
                    obj.FirstName = currUser.FirstName;
                    obj.LastName = currUser.LastName;
                    obj.Email = currUser.Email;
                }
                
                // The lookup uses the organization id saved in the application settings.
                Organization curOrg = mOrganizationManager.GetData(readOnlyDb, mAppSettings.SelectedOrganization);
                if (curOrg != null)
                {
                    obj.Organization = curOrg.Name;
                }
               
            }
        }

        public Task<MilezoEventArgs> SetData(ModelData<EmailData> data)
        {
            return PerformTask("EmailController.SetData", async ct =>
            {
                // A non-null validation error is returned as a packaged task error, and nothing is
                // sent to the server.
                var error = data.Validate();
                if (error != null)
                {
                    return await PackageTaskError(error);
                }
                
                // The model alone is posted; the property list is used only for validation.
                return await mEmailApiManager.Post(data.Model, ct);
            });

        }

        /// <summary>
        /// Builds the same property list as GetData, but for a model the caller supplies, and
        /// returns it directly on the calling thread.
        /// </summary>
        public List<IObjProperty> GetPropertiesWithData(EmailData obj)
        {
            return mEmailManager.GetPropertyListAndInit(obj);
        }

    }
}
