/*
 * Converts role response data from the API into a local Role.
 */
using MILEZO.MOB.Api.Roles;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Roles
{
    public static class RoleResponseDataExtensions
    {
        public static Role ToModel(this RoleResponseData responseData)
        {
            var model = new Role();

            // Common API fields are parsed first. The role-specific assignments below run after
            // it, so their values stand over anything it set for the same fields.
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            model.Id = responseData.Id.ToString();
            model.Name = responseData.Name;

            model.Id = responseData.Id.ToString();
            model.OrganizationId = responseData.OrganizationId.ToString();
            model.Name = responseData.Name;
            model.Description = responseData.Description;

            return model;
        }
    }
}
