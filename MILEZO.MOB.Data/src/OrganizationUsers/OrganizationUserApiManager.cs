/*
 * Moves organization-user records between the remote API and the local database, in both
 * directions. GetUpdatedData builds a filter for one organization and passes it to the base
 * class's GetUpdatedDataAction, together with a fetch delegate and ToModel, which turns each
 * response item into an OrganizationUser. ToApiModel goes the other way through the request-data
 * extension. The static extension class holds two response mappings: one builds OrganizationUser,
 * and the other builds OrganizationUserMe for the "me" manager. The base is given null where
 * OrganizationApiManager passes its model manager.
 */
using System;
using MILEZO.MOB.Api.Organization.Organizations;
using MILEZO.MOB.Api.Organization.OrganizationUsers;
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
using MILEZO.MOB.Data.Organizations;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Data;

namespace MILEZO.MOB.Data.OrganizationUsers
{
    /// <summary>
    /// Organization api manager class
    /// </summary>
    public class OrganizationUserApiManager : BaseResourceApiManager<OrganizationUser, OrganizationUserResponseData, OrganizationUserRequestData, OrganizationUserGetObjsParam>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="api"></param>
        /// <param name="dbService"></param>
        /// <param name="appSettings"></param>
        /// <param name="dataChangedNotifier"></param>
        public OrganizationUserApiManager(OrganizationUserApi api, IDatabaseService dbService, ApplicationSettings appSettings, IDataChangedNotifier dataChangedNotifier) : base(api, null, dbService, appSettings, dataChangedNotifier, "organizations/users")
        {
        }

        /// <summary>
        /// Get Organization
        /// </summary>
        /// <param name="orgId"></param>
        /// <param name="ct"></param>
        /// <returns></returns>
        public Task<MilezoEventArgs> GetUpdatedData(string orgId, CancellationToken ct)
        {
			// Get Api result and update local db.
			var apiParams = new OrganizationUserGetObjsParam
			{
				OrgId = orgId
			};

			// orgId is passed both as the key argument and inside apiParams. The fetch lambda
			// captures ct, so cancellation reaches mApi.Get. Both trailing delegates are null,
			// whereas OrganizationApiManager supplies a delete-then-update callback at this
			// position.
			return GetUpdatedDataAction<OrganizationUserGetObjsParam>(ResourceId, orgId, apiParams,
				ToModel,
				async (config, param) => await mApi.Get(param, config, ct),
				null,
				null);
        }

        /// <summary>
        /// Covert to OrganizationUser
        /// </summary>
        /// <param name="responseData"></param>
        /// <returns></returns>
        protected override OrganizationUser ToModel(OrganizationUserResponseData responseData)
        {
            // Delegates to the ToModel extension and adds no post-processing, so any change to the
            // mapping belongs in the extension.
            var model = responseData.ToModel();

            return model;
		}

		/// <summary>
		/// Covert to OrganizationUserRequestData
		/// </summary>
		/// <param name="model"></param>
		/// <returns></returns>
		protected override OrganizationUserRequestData ToApiModel(OrganizationUser model)
		{
			// The extension calls Guid.Parse on model.Id, so a model whose Id is null or not in
			// GUID form throws here instead of producing a request.
			return model.ToApiModel();
		}
	}

	/// <summary>
	/// OrganizationUserResponseData extensions
	/// </summary>
	public static class OrganizationUserResponseDataExtensions
	{
		/// <summary>
		/// Convert OrganizationUserResponseData response data to OrganizationUser.
		/// </summary>
		/// <param name="responseData"></param>
		/// <returns></returns>
		public static OrganizationUser ToModel(this OrganizationUserResponseData responseData)
		{
			var model = new OrganizationUser();

			// Common fields are copied first. The explicit assignments below run afterwards, so Id
			// and OrgId take these values even if the helper also writes them.
			DataParsingHelper.ParseCommonApiModel(model, responseData);

			// Id and OrgId are kept as strings. ToApiModel parses them back with Guid.Parse and
			// StringToNullableGuid, so the round trip depends on this string form.
			model.Id = responseData.Id.ToString();
			model.OrgId = responseData.OrganizationId.ToString();
			model.UserId = DataParsingHelper.NullableGuidToString(responseData.UserId);
			model.Email = responseData.Email;
			model.FirstName = responseData.FirstName;
			model.LastName = responseData.LastName;
			model.Phone = responseData.Phone;
			model.Fax = responseData.Fax;
			// UserType and Status are stored as plain ints, and the property classes look them up
			// by the keys 0, 1 and 2. EmailDeliveryStatus goes through an int? cast, so a missing
			// value stays null.
			model.UserType = (int)responseData.UserType;
			model.Status = (int)responseData.Status;
			model.EmailDeliveryStatus = (int?)responseData.EmailDeliveryStatus;

			return model;
		}

		/// <summary>
		/// Convert OrganizationUserResponseData response data to OrganizationUserMe.
		/// </summary>
		/// <param name="responseData"></param>
		/// <returns></returns>
		public static OrganizationUserMe ToMeModel(this OrganizationUserResponseData responseData)
		{
			// Mirrors ToModel but does not copy Phone or Fax, so those stay null on
			// OrganizationUserMe rows. OrganizationUserMeManager's property list leaves them out
			// to match.
			var model = new OrganizationUserMe();

			DataParsingHelper.ParseCommonApiModel(model, responseData);

			model.Id = responseData.Id.ToString();
			model.OrgId = responseData.OrganizationId.ToString();
			model.UserId = DataParsingHelper.NullableGuidToString(responseData.UserId);
			model.Email = responseData.Email;
			model.FirstName = responseData.FirstName;
			model.LastName = responseData.LastName;
			model.UserType = (int)responseData.UserType;
			model.Status = (int)responseData.Status;
			model.EmailDeliveryStatus = (int?)responseData.EmailDeliveryStatus;

			return model;
		}
	}
}
