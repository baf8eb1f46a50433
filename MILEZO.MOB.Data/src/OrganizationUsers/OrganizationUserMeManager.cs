/*
 * Manages the locally stored OrganizationUserMe rows under the resource "organizations/users/me".
 * It is set up the same way as OrganizationUserManager, but its property list leaves out Phone and
 * Fax, which ToMeModel never fills. GetCurrentOrgUser picks the row whose UserId and OrgId match
 * the UserId and SelectedOrganization in the settings. One overload opens and disposes its own
 * readable unit of work; the other uses a unit the caller supplies and still owns.
 */
using System.Collections.Generic;
using System.Linq;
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
	/// OrganizationUserMeManager class.
	/// </summary>
	public class OrganizationUserMeManager : BaseModelManager<OrganizationUserMe>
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
		public OrganizationUserMeManager(ISyncService dataSyncService, IDatabaseService dbService,
			ApplicationSettings appSettings, OrganizationManager organizationManager, FarmTimeZoneHelper farmTimeZoneHelper) : base(dataSyncService, dbService)
		{
			mAppSettings = appSettings;
			mOrganizationManager = organizationManager;
			mFarmTimeZoneHelper = farmTimeZoneHelper;

			//Set resource type to communicate with API.
			PluginType = "MainCore";
			UiPluginType = PluginType;
			ResourceType = "organizations/users/me";
		}

		/// <summary>
		/// Get property list 
		/// </summary>
		/// <returns></returns>
		public override List<IObjProperty> GetPropertyList()
		{
			// Phone and Fax are left out because ToMeModel does not copy them, so they would
			// always be empty here.
			var propertyList = new List<IObjProperty>
			{
				new IdProperty(),
				new OrganizationIdProperty(mOrganizationManager),
				new FirstNameProperty(),
				new LastNameProperty(),
				new StatusProperty(),
				new UserTypeProperty(),
				new ModifiedTimeProperty(mFarmTimeZoneHelper),
				new CreatedTimeProperty(mFarmTimeZoneHelper)
			};

			return propertyList;
		}

		/// <summary>
		/// Get current org user
		/// </summary>
		/// <returns></returns>
		public OrganizationUserMe GetCurrentOrgUser()
		{
			// FirstOrDefault materializes the result before the using block disposes the readable
			// unit, so the returned object stays usable. It returns null when no row matches both
			// settings values, and the first row in query order when several do.
			using (var readableDb = mDbService.CreateReadable())
				return GetAllQuery(readableDb).Where(ou => ou.UserId == mAppSettings.UserId && ou.OrgId == mAppSettings.SelectedOrganization).FirstOrDefault();
		}

		/// <summary>
		/// Get current org user
		/// </summary>
		/// <param name="readableDb"></param>
		/// <returns></returns>
		public OrganizationUserMe GetCurrentOrgUser(DatabaseUnitOfWork readableDb)
		{
			// Same filter as the other overload, but it runs on the caller's unit of work, so
			// several reads can share one connection.
			return GetAllQuery(readableDb).Where(ou => ou.UserId == mAppSettings.UserId && ou.OrgId == mAppSettings.SelectedOrganization).FirstOrDefault();
		}
	}
}
