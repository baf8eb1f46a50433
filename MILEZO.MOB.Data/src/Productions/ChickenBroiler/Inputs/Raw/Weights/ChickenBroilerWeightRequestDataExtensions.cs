/*
 * Maps a local ChickenBroilerWeight to the API request, including uniformity, weight per animal,
 * activity tick, comment and both timestamps.
 */
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights
{
    public static class ChickenBroilerWeightRequestDataExtensions
    {
        public static ChickenBroilerWeightRequestData ToApiModel(this ChickenBroilerWeight requestData)
        {
            return new ChickenBroilerWeightRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                UniformityPercentage = requestData.UniformityPercentage ?? (decimal?)null,
                WeightPerAnimal = requestData.WeightPerAnimal,
                ActivityTick = requestData.ActivityTick,
                Comment = requestData.Comment,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
        }
    }
}
