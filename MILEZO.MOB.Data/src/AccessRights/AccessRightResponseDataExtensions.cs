/*
 * Maps one API response item onto a new AccessRight model.
 */
using MILEZO.MOB.Api.AccessRights;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.AccessRights
{
    public static class AccessRightResponseDataExtensions
    {
        public static AccessRight ToModel(this AccessRightResponseData responseData)
        {
            var dbObj = new AccessRight();

            // Runs first, so the explicit assignments below win over anything it sets on the same
            // fields.
            DataParsingHelper.ParseCommonApiModel(dbObj, responseData);
            dbObj.Id = responseData.Id.ToString();
            // The enum is stored as its numeric value, the form AccessTypeProperty's Enums keys
            // use.
            dbObj.AccessType = (int)responseData.AccessType;
            dbObj.OrgUserId = responseData.OrgUserId.ToString();
            dbObj.ContextId = DataParsingHelper.NullableGuidToString(responseData.ContextId);
            dbObj.AccessRole = DataParsingHelper.NullableGuidToString(responseData.AccessRole);

            return dbObj;
        }
    }
}
