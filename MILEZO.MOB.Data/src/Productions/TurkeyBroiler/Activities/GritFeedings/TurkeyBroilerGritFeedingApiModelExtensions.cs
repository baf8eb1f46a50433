/*
 * Maps a server grit feeding response to the local model. Ids become strings, the response's
 * Amount lands in AmountPerBird, and ParseCommonApiModel runs after the initializer, so it acts on
 * the object last.
 */
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.GritFeedings;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings
{
    public static class TurkeyBroilerGritFeedingApiModelExtensions
    {
        public static TurkeyBroilerGritFeeding ToModel(this TurkeyBroilerGritFeedingResponseData responseData)
        {
            var variable = new TurkeyBroilerGritFeeding()
            {
                Id = responseData.Id.ToString(),
                FarmId = responseData.FarmId.ToString(),
                LocationId = responseData.LocationId.ToString(),
                AmountPerBird = responseData.Amount,
                Granularity = responseData.Granularity,
                ActivityTick = responseData.ActivityTick,

            };
            DataParsingHelper.ParseCommonApiModel(variable, responseData);
            return variable;
        }
    }
}
