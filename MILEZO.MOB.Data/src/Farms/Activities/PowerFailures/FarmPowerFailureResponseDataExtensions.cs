/*
 * Builds a local power failure from an API response. Shared API fields are parsed first, then the
 * record's own fields are copied, with both identifiers converted to strings.
 */
using MILEZO.MOB.Api.Farm.Activities.PowerFailures;
using MILEZO.MOB.Data.Farms.Activities.PowerFailures.Property;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Farms.Activities.PowerFailures
{
    public static class FarmPowerFailureResponseDataExtensions
    {
        public static FarmPowerFailure ToModel(this FarmPowerFailureResponseData responseData)
        {
            var model = new FarmPowerFailure();

            // Called before the assignments below, so any field it also sets, such as an
            // identifier, ends up with the value assigned afterwards.
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.ActivityTick = responseData.ActivityTick;
            model.Description = responseData.Description;

            return model;
        }
    }
}
