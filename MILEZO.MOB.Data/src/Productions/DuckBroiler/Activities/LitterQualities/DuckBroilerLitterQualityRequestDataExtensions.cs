/*
 * Converts a local litter-quality record into the request body sent to the server.
 */
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.LitterQualities;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.LitterQualities
{
    public static class DuckBroilerLitterQualityRequestDataExtensions
    {
        #region Methods

        public static DuckBroilerLitterQualityRequestData ToApiModel(this DuckBroilerLitterQuality requestData)
        {
            // Guid.Parse throws on a null or malformed Id, whereas the location id goes through
            // the nullable helper. Amount and tick pass through unchanged, and the timestamps map
            // to Ctime and Mtime.
            var result = new Api.Productions.DuckBroiler.Activities.LitterQualities.DuckBroilerLitterQualityRequestData()
            {
                Id = System.Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                Amount = requestData.Amount,
                ActivityTick = requestData.ActivityTick,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
            };
            return result;
        }
        #endregion
    }
}
