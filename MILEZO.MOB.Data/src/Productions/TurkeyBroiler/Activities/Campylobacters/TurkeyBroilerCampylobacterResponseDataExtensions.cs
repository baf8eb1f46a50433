/*
 * Builds a local campylobacter activity from a server record: shared fields come from
 * ParseCommonApiModel, then ids are turned into strings and the rest is copied.
 */
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Campylobacters;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Campylobacters
{
    public static class TurkeyBroilerCampylobacterResponseDataExtensions
    {
        public static TurkeyBroilerCampylobacter ToModel(this TurkeyBroilerCampylobacterResponseData responseData)
        {
            var model = new TurkeyBroilerCampylobacter();
            // Runs before the explicit assignments, so any Id or FarmId it sets is overwritten
            // below.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            model.LocationId = responseData.LocationId.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.ActivityTick = responseData.ActivityTick;
            // VeterinarianId goes through NullableGuidToString, while LocationId and FarmId use
            // ToString directly.
            model.VeterinarianId = DataParsingHelper.NullableGuidToString(responseData.VeterinarianId);
            model.Description = responseData.Description;
            return model;
        }
    }
}
