/*
 * Maps a local ChickenBroilerWaterConsumption to the API request. The nullable flags and comment
 * fields are copied as they are. The creation and modification times go to Ctime and Mtime.
 */
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions
{
    public static class ChickenBroilerWaterConsumptionRequestDataExtensions
    {
        public static ChickenBroilerWaterConsumptionRequestData ToApiModel(this ChickenBroilerWaterConsumption requestData)
        {
            return new ChickenBroilerWaterConsumptionRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                TotalWaterConsumption = requestData.TotalWaterConsumption ?? (decimal?)null,
                ActivityTick = requestData.ActivityTick,
                Additive = requestData.Additive,
                AdditiveComment = requestData.AdditiveComment,
                WaterTreatment = requestData.WaterTreatment,
                WaterTreatmentComment = requestData.WaterTreatmentComment,
                Comment = requestData.Comment,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
        }
    }
}
