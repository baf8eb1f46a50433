/*
 * Maps a local weight sample onto the server request body, parsing string ids back into GUIDs.
 */
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Helper;

using System;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Weights
{
    public static class LayerCommercialWeightRequestDataExtensions
    {
        public static LayerCommercialWeightRequestData ToApiModel(
            this LayerCommercialWeight requestData)
        {
            return new LayerCommercialWeightRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                UniformityPercentage = requestData.UniformityPercentage ?? default(decimal?),
                WeightPerAnimal = requestData.WeightPerAnimal,
                ActivityTick = requestData.ActivityTick,
                Comment = requestData.Comment,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
        }
    }
}
