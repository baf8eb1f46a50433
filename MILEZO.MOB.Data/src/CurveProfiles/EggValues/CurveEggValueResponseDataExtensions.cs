/*
 * Converts one server egg value response into a local CurveEggValue, turning GUID ids into strings
 * and copying the curve values unchanged. Cby and Ctime become CreatedBy and CreatedTime, and
 * CreatedTime is the value the API manager compares to find stale rows.
 */
using MILEZO.MOB.Api.CurveProfiles.EggValues;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.CurveProfiles.EggValues
{
    public static class CurveEggValueResponseDataExtensions
    {
        public static CurveEggValue ToModel(this CurveEggValueResponseData responseData)
        {
            var model = new CurveEggValue
            {
                Id = responseData.Id.ToString(),
                FarmId = responseData.FarmId.ToString(),
                CurveProfileId = DataParsingHelper.NullableGuidToString(responseData.CurveProfileId),
                IsAuto = responseData.IsAuto,
                Day = responseData.Day,
                EggMassCum = responseData.EggMassCum,
                EggsPerHenHousedCum = responseData.EggsPerHenHousedCum,

                CreatedBy = responseData.Cby,
                CreatedTime = responseData.Ctime,
            };

            return model;
        }
    }
}
