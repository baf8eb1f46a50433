/*
 * Converts a local egg-weight record into the request object sent to the API. Guid.Parse on Id
 * throws if the id is null or not valid GUID text, whereas LocationId goes through the nullable
 * helper. The remaining fields, including created and modified times, copy straight across.
 */
using System;
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggWeights
{
    public static class LayerCommercialEggWeightRequestDataExtensions
    {
        public static LayerCommercialEggWeightRequestData ToApiModel(this LayerCommercialEggWeight requestData)
        {
            return new LayerCommercialEggWeightRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                ActivityTick = requestData.ActivityTick,
                NumOfWeighedEggs = requestData.NumOfWeighedEggs,
                TotalWeight = requestData.TotalWeight,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
        }
    }
}
