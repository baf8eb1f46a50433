/*
 * Maps a local water consumption entry onto the request body for the server, turning string ids
 * back into GUIDs.
 */
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Helper;

using System;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions
{
    public static class LayerCommercialWaterConsumptionRequestDataExtensions
    {
        public static LayerCommercialWaterConsumptionRequestData ToApiModel(
            this LayerCommercialWaterConsumption requestData)
        {
            return new LayerCommercialWaterConsumptionRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                TotalWaterConsumption = requestData.TotalWaterConsumption ?? default(decimal?),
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
