/*
 * Converts a local farm member into the farm-member API request, turning its string ids back into
 * GUIDs and passing the timestamps through unchanged.
 */
using MILEZO.MOB.Api.Farm.Members;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Farms.Members
{
    public static class FarmMemberRequestDataExtensions
    {
        public static FarmMemberRequestData ToApiModel(this FarmMember requestData)
        {
            // Guid.Parse throws when Id is null or malformed; the farm, user and role ids go
            // through StringToNullableGuid instead.
            FarmMemberRequestData apiModel = new FarmMemberRequestData
            {
                Id = Guid.Parse(requestData.Id),
                FarmId = requestData.FarmId.StringToNullableGuid(),
                OrgUserId = requestData.OrganizationUserId.StringToNullableGuid(),
                RoleId = requestData.RoleId.StringToNullableGuid()
            };

            apiModel.Ctime = requestData.CreatedTime;
            apiModel.Mtime = requestData.ModifiedTime;
            return apiModel;
        }
    }
}
