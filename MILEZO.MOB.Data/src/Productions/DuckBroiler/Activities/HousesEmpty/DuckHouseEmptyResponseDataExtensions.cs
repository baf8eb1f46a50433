/*
 * Converts a server house-empty response into a local record.
 */
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty
{
    public static class DuckHouseEmptyResponseDataExtensions
    {
        #region Methods

        public static DuckBroilerHouseEmpty ToModel(this DuckBroilerHouseEmptyResponseData responseData)
        {
            var result = new DuckBroilerHouseEmpty();
            // This runs before the assignments below, so any of these fields it also sets are
            // overwritten by them. GUID fields become strings, and the source type is cast to a
            // nullable int.
            DataParsingHelper.ParseCommonApiModel(result, responseData);
            result.Id = responseData.Id.ToString();
            result.LocationId = responseData.LocationId.ToString();
            result.FarmId = responseData.FarmId.ToString();
            result.ActivityTick = responseData.ActivityTick;
            result.MoveInId = responseData.MoveInId.ToString();
            result.SourceType = (int?)responseData.SourceType;
            return result;
        }

        #endregion
    }
}
