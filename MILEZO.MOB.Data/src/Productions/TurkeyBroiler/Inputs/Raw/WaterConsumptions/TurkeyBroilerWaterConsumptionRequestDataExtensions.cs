/*
 * Converts a local water consumption model into the request body sent to the API. It copies the
 * stored fields and maps the created and modified times to Ctime and Mtime.
 */
using System;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions
{
    public static class TurkeyBroilerWaterConsumptionRequestDataExtensions
    {
        public static TurkeyBroilerWaterConsumptionRequestData ToApiModel(this TurkeyBroilerWaterConsumption requestData)
        {
            // Guid.Parse throws if Id is null or not a valid GUID, so the model must already carry
            // one. SourceType and FarmId are not copied into the request.
            TurkeyBroilerWaterConsumptionRequestData apiData = new TurkeyBroilerWaterConsumptionRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                TotalWaterConsumption = requestData.TotalWaterConsumption,
                ActivityTick = requestData.ActivityTick,
                Additive = requestData.Additive,
                AdditiveComment = requestData.AdditiveComment,
                WaterTreatment = requestData.WaterTreatment,
                WaterTreatmentComment = requestData.WaterTreatmentComment,
                Comment = requestData.Comment,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
            };
            return apiData;
        }
    }
}
