using System.Threading;
using MILEZO.MOB.Api.Organization.OrganizationUsers;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Settings;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.OrganizationUsers
{
	/// <summary>
	/// Organization api manager class.
	/// </summary>
	public class OrganizationUserMeApiManager : BaseCommonApiManager<OrganizationUserMe, OrganizationUserResponseData>
	{
		/// <summary>
		/// This manager keeps its own api field because its base class takes no api.
		/// </summary>
		private readonly OrganizationUserApi mApi;

		/// <summary>
		/// Resource url
		/// </summary>
		public string ResourceId { get; }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="api"></param>
		/// <param name="dbService"></param>
		/// <param name="appSettings"></param>
		/// <param name="dataChangedNotifier"></param>
		public OrganizationUserMeApiManager(OrganizationUserApi api, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(dbService, appSettings, dataChangedNotifier)
		{
			// The "me" resource has its own sync scope, separate from the organization members
			// list.
			ResourceId = "organizations/users/me";
			mApi = api;
		}

		/// <summary>
		/// Get Organization
		/// </summary>
		/// <param name="ct"></param>
		/// <returns></returns>
		public System.Threading.Tasks.Task<MilezoEventArgs> GetUpdatedData(CancellationToken ct)
		{
			// Get Api result and update local db.
			var apiParams = new OrganizationUserGetObjsParam
			{
			};

			// An empty scope means the current user is synced as one global resource and not per
			// organization.
			return GetUpdatedDataAction<OrganizationUserGetObjsParam>(ResourceId, string.Empty, apiParams,
				ToModel,
				async (config, param) => await mApi.GetMe(param, config, ct),
				null,
				null);
		}

		/// <summary>
		/// Covert to OrganizationUser
		/// </summary>
		/// <param name="responseData"></param>
		/// <returns></returns>
		protected OrganizationUserMe ToModel(OrganizationUserResponseData responseData)
		{
			// ToMeModel creates the subtype so rows land in the current user table.
			var model = responseData.ToMeModel();

			return model;
		}
	}
}
