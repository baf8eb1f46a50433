/*
 * Gives local access to organization-user rows. The constructor sets the plugin and resource
 * identifiers the base class uses to talk to the API. GetPropertyList supplies the ordered
 * property objects used to show and edit a user. GetDataQueryBySelectedOrganization narrows the
 * base query to the organization chosen in the settings. The organization manager and time-zone
 * helper are kept only so they can be passed to the property objects.
 */
using System.Collections.Generic;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.OrganizationUsers.Property;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;
using SQLite;

namespace MILEZO.MOB.Data.OrganizationUsers
{
	/// <summary>
	/// OrganizationUserManager class.
	/// </summary>
	public class OrganizationUserManager : BaseModelManager<OrganizationUser>
	{
		private readonly ApplicationSettings mAppSettings;
		private readonly OrganizationManager mOrganizationManager;
		private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataSyncService"></param>
		/// <param name="dbService"></param>
		/// <param name="appSettings"></param>
		/// <param name="organizationManager"></param>
		/// <param name="farmTimeZoneHelper"></param>
		public OrganizationUserManager(ISyncService dataSyncService, IDatabaseService dbService,
			ApplicationSettings appSettings, OrganizationManager organizationManager, FarmTimeZoneHelper farmTimeZoneHelper) : base(dataSyncService, dbService)
		{
			mAppSettings = appSettings;
			mOrganizationManager = organizationManager;
			mFarmTimeZoneHelper = farmTimeZoneHelper;

			//Set resource type to communicate with API.
			PluginType = "MainCore";
			// Copies the value assigned on the line above, so the two assignments must stay in
			// this order.
			UiPluginType = PluginType;
			ResourceType = "organizations/users";
		}

		/// <summary>
		/// Get property list 
		/// </summary>
		/// <returns></returns>
		public override List<IObjProperty> GetPropertyList()
		{
			// A new set of property instances is built on each call, so callers do not share
			// property state. The order of the list is the order of the properties. Email is
			// stored on the model but has no property here.
			var propertyList = new List<IObjProperty>
			{
				new IdProperty(),
				new OrganizationIdProperty(mOrganizationManager),
				new FirstNameProperty(),
				new LastNameProperty(),
				new PhoneProperty(),
				new FaxProperty(),
				new StatusProperty(),
				new UserTypeProperty(),
				new ModifiedTimeProperty(mFarmTimeZoneHelper),
				new CreatedTimeProperty(mFarmTimeZoneHelper)
			};

			return propertyList;
		}

		/// <summary>
		/// Get query for user and selected organization.
		/// </summary>
		/// <param name="readableDb"></param>
		/// <returns></returns>
		public TableQuery<OrganizationUser> GetDataQueryBySelectedOrganization(DatabaseUnitOfWork readableDb)
		{
			// The filter reads mAppSettings.SelectedOrganization through the instance, not a copy
			// taken at construction, so it follows the current selection. The caller owns
			// readableDb and its lifetime.
			return GetAllQuery(readableDb).Where(ou => ou.OrgId == mAppSettings.SelectedOrganization);
		}
	}
}
