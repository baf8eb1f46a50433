using System;
using MILEZO.MOB.Api.Organization.Organizations;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;
using SQLite;
using MOB.Common.Http;
using System.Threading;
using MILEZO.MOB.Api.Param;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Data;

namespace MILEZO.MOB.Data.Organizations
{
    /// <summary>
    /// Organization api manager class
    /// </summary>
    public class OrganizationApiManager : BaseResourceApiManager<Organization, OrganizationResponseData, Api.Organization.Organizations.OrganizationRequestData, GetObjsParam>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="api"></param>
        /// <param name="modelManager"></param>
        /// <param name="dbService"></param>
        /// <param name="appSettings"></param>
        /// <param name="dataChangedNotifier"></param>
        public OrganizationApiManager(Api.Organization.Organizations.OrganizationApi api, OrganizationManager modelManager, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(api, modelManager, dbService, appSettings, dataChangedNotifier, "organizations")
        {
        }

        /// <summary>
        /// Get Organization
        /// </summary>
        /// <param name="ct"></param>
        /// <returns></returns>
        public Task<MilezoEventArgs> GetUpdatedData(CancellationToken ct)
        {
			// Get Api result and update local db.
			var apiParams = new GetObjsParam
			{
			};

			// Unlike the users managers, this passes a callback so deleted and updated
			// organizations are written through the model manager.
			return GetUpdatedDataAction<GetObjsParam>(ResourceId, string.Empty, apiParams,
				ToModel,
				async (config, param) => await mApi.Get(param, config, ct),
				null,
				(deletedModels, updatedModels, writableDb, apiResult) =>
				{
					// Deletions are applied before updates, so a row that is both removed and
					// changed in one sync ends up with the update.
					mModelManager.DeleteLocalData(writableDb, deletedModels);
					mModelManager.UpdateLocalData(writableDb, updatedModels);
				});
        }

        /// <summary>
        /// Covert to Organization
        /// </summary>
        /// <param name="responseData"></param>
        /// <returns></returns>
        protected override Organization ToModel(OrganizationResponseData responseData)
        {
            var model = responseData.ToModel();

            return model;
		}

		/// <summary>
		/// Covert to OrganizationRequestData
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
		protected override OrganizationRequestData ToApiModel(Organization model)
		{
			return model.ToApiModel();
		}
	}
}
