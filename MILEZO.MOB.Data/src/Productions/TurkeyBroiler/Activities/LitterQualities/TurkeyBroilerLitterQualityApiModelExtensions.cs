/*
 * Maps a server litter quality response to the local model, turning ids into strings and copying
 * Amount and ActivityTick. ParseCommonApiModel is applied last, after the initializer has set
 * these fields.
 */
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.LitterQualities
{
    public static class TurkeyBroilerLitterQualityApiModelExtensions
    {
        public static TurkeyBroilerLitterQuality ToModel(this TurkeyBroilerLitterQualityResponseData responseData)
        {
            var variable = new TurkeyBroilerLitterQuality()
            {
                Id = responseData.Id.ToString(),
                FarmId = responseData.FarmId.ToString(),
                LocationId = responseData.LocationId.ToString(),
                Amount = responseData.Amount,
                ActivityTick = responseData.ActivityTick,

            };
            DataParsingHelper.ParseCommonApiModel(variable, responseData);
            return variable;
        }
    }
}
