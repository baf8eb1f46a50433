/*
 * Converts a server litter-quality response into a local record; ids become strings.
 */
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.LitterQualities
{
    public static class DuckBroilerLitterQualityApiModelExtensions
    {
        #region Methods

        public static DuckBroilerLitterQuality ToModel(this DuckBroilerLitterQualityResponseData responseData)
        {
            var result = new DuckBroilerLitterQuality()
            {
                Id = responseData.Id.ToString(),
                FarmId = responseData.FarmId.ToString(),
                LocationId = responseData.LocationId.ToString(),
                Amount = responseData.Amount,
                ActivityTick = responseData.ActivityTick,
            };
            // This is called after the initializer, the opposite order to the house-empty
            // conversion, so any field this helper also sets replaces the value assigned above.
            DataParsingHelper.ParseCommonApiModel(result, responseData);
            return result;
        }

        #endregion
    }
}
