/*
 * Maps a liveability item from the API response to a local CurveLiveability row. It keeps the
 * server Id, turns the ids into strings, converts the nullable CurveProfileId through
 * DataParsingHelper, and carries Cby and Ctime into CreatedBy and CreatedTime.
 */
using MILEZO.MOB.Api.CurveProfiles.Liveabilities;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.CurveProfiles.Liveabilities
{
    public static class CurveLiveabilityResponseDataExtensions
    {
        public static CurveLiveability ToModel(this CurveLiveabilityResponseData responseData)
        {
            return new CurveLiveability()
            {
                Id = responseData.Id.ToString(),
                FarmId = responseData.FarmId.ToString(),
                CurveProfileId = DataParsingHelper.NullableGuidToString(responseData.CurveProfileId),
                IsAuto = responseData.IsAuto,
                Day = responseData.Day,
                Liveability = responseData.Liveability,
                CreatedBy = responseData.Cby,
                CreatedTime = responseData.Ctime
            };
        }

    }
}
