/*
 * Builds a local farm member from an API response. Common fields are parsed first, then each GUID
 * id is stored in its string form, replacing any value the common parse set.
 */
using MILEZO.MOB.Api.Farm.Members;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Farms.Members
{
    public static class FarmMemberResponseDataExtensions
    {
        public static FarmMember ToModel(this FarmMemberResponseData responseData)
        {
            FarmMember model = new FarmMember();

            model.ParseCommonApiModel(responseData);

            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.OrganizationUserId = responseData.OrgUserId.ToString();
            model.RoleId = responseData.RoleId.ToString();

            return model;
        }
    }
}
