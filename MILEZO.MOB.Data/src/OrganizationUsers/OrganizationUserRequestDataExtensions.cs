/*
 * Converts a local OrganizationUser into the request payload sent to the API. It is the inverse of
 * the response mapping in OrganizationUserApiManager, but it covers fewer fields.
 */
using System;
using MILEZO.MOB.Api.Organization.Organizations;
using MILEZO.MOB.Api.Organization.OrganizationUsers;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.OrganizationUsers
{
	/// <summary>
	/// OrganizationUserRequestData extensions
	/// </summary>
	public static class OrganizationUserRequestDataExtensions
	{
		/// <summary>
		/// Convert OrganizationUser to OrganizationUserRequestData.
		/// </summary>
		/// <param name="requestData"></param>
		/// <returns></returns>
		public static OrganizationUserRequestData ToApiModel(this OrganizationUser requestData)
		{
			// Guid.Parse throws when Id is null or not in GUID form. A null UserType stays null;
			// otherwise it is cast to the shared enum. Phone, Fax, Status and EmailDeliveryStatus
			// are not sent, while Ctime and Mtime are copied as stored.
			var apiModel = new OrganizationUserRequestData()
			{
				Id = Guid.Parse(requestData.Id),
				OrganizationId = DataParsingHelper.StringToNullableGuid(requestData.OrgId),
				Email = requestData.Email,
				FirstName = requestData.FirstName,
				LastName = requestData.LastName,
                UserType = requestData.UserType == null ? null : (Shared.Core.Enums.UserType?)requestData.UserType.Value,
                Ctime = requestData.CreatedTime,
				Mtime = requestData.ModifiedTime
			};


			return apiModel;
		}
	}
}
