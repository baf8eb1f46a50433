/*
 * Builds a local Farm from a farm API response, the reverse of ToApiModel.
 */
using MILEZO.MOB.Api.Farm.Farms;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Farms
{
    public static class FarmResponseDataExtensions
    {
        public static Farm ToModel(this FarmResponseData responseData)
        {
            Farm model = new Farm();

            // Common API fields are parsed first, so any of them that are also set below are
            // overwritten by the explicit assignments.
            model.ParseCommonApiModel(responseData);

            // Guid ids become strings here; ContactPersonId goes through NullableGuidToString,
            // while the organization id uses plain ToString.
            model.Id = responseData.Id.ToString();
            model.Name = responseData.Name;
            model.Code = responseData.Code;
            // Enum values are stored as nullable integers, so a missing type stays null. Code and
            // HasDevice are read here but are not written back by ToApiModel.
            model.FarmType = (int?)responseData.FarmType;
            model.TimezoneId = responseData.TimezoneId;
            model.OrgId = responseData.OrganizationId.ToString();
            model.Priority = (int?)responseData.Priority;
            model.Country = responseData.Country;
            model.Street = responseData.Street;
            model.PostalCode = responseData.PostalCode;
            model.City = responseData.City;
            model.Region = responseData.Region;
            model.RegisterId1 = responseData.RegisterId1;
            model.RegisterId2 = responseData.RegisterId2;
            model.WaterSource = (int?)responseData.WaterSource;
            model.ContactPersonId = responseData.ContactPersonId.NullableGuidToString();
            model.HasDevice = responseData.HasDevice;

            return model;
        }
    }
}
