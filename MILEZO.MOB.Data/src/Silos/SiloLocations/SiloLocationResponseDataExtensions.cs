/*
 * Converts a SiloLocation API response into a local SiloLocation model.
 */
using MILEZO.MOB.Api.Silo.SiloLocations;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Silos.SiloLocations
{
    public static class SiloLocationResponseDataExtensions
    {
        public static SiloLocation ToModel(this SiloLocationResponseData responseData)
        {
            var model = new SiloLocation();
            // Common fields are parsed first, so the explicit id assignments below take precedence
            // for those fields.
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            model.Id = responseData.Id;
            model.SiloId = responseData.SiloId.ToString();
            model.LocationId = responseData.LocationId.ToString();
            model.FarmId = responseData.FarmId.ToString();

            return model;
        }
    }
}
