/*
 * Builds a local cleaning substance from an API response and turns the GUID ids into strings.
 */
using MILEZO.MOB.Api.Masterdata.CleaningSubstances;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.CleaningSubstances
{
    public static class CleaningSubstanceResponseDataExtensions
    {
        public static CleaningSubstance ToModel(this CleaningSubstanceResponseData responseData)
        {
            var obj = new CleaningSubstance();
            // The common fields are parsed first, so the four assignments below are the last
            // writes to those fields.
            DataParsingHelper.ParseCommonApiModel(obj, responseData);

            obj.Id = responseData.Id.ToString();
            obj.FarmId = responseData.FarmId.ToString();
            obj.Name = responseData.Name;
            obj.Description = responseData.Description;

            return obj;
        }
    }
}
