/*
 * Converts a local Role into the request data sent to the role API, turning string ids into GUIDs.
 */
using MILEZO.MOB.Api.Roles;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Roles
{
    public static class RoleRequestDataExtensions
    {
        public static RoleRequestData ToApiModel(this Role requestData)
        {
            var apiModel = new RoleRequestData();

            // Guid.Parse throws on a null or malformed Id, so the role must carry a valid GUID
            // string before conversion.
            apiModel.Id = Guid.Parse(requestData.Id);
            apiModel.Name = requestData.Name;

            apiModel.Id = Guid.Parse(requestData.Id);
            // OrganizationId goes through the nullable helper instead of Guid.Parse.
            apiModel.OrganizationId = DataParsingHelper.StringToNullableGuid(requestData.OrganizationId);
            apiModel.Name = requestData.Name;
            apiModel.Description = requestData.Description;

            return apiModel;
        }
    }
}
