/*
 * Converts one permission API response item into a PermissionMe, copying the common fields through
 * DataParsingHelper and then the permission-specific ones.
 */
using MILEZO.MOB.Api.Permissions;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Permissions
{
    public static class PermissionResponseDataExtensions
    {
        public static PermissionMe ToModel(this PermissionResponseData responseData)
        {
            var model = new PermissionMe();

            DataParsingHelper.ParseCommonApiModel(model, responseData);

            model.Type = responseData.Type;
            // ContextId is set before Code, so the Id is recomputed at each step and ends up as
            // ContextId_Code.
            model.ContextId = responseData.ContextId.ToString();
            model.Code = responseData.Code;
            model.AccessLevel = (int)responseData.AccessLevel;

            return model;
        }
    }
}
