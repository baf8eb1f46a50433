/*
 * Converts a local turkey weight model into the API request body. It copies the measured values
 * and maps the created and modified times to Ctime and Mtime.
 */
using System;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights
{
    public static class TurkeyBroilerWeightRequestDataExtensions
    {
        public static TurkeyBroilerWeightRequestData ToApiModel(this TurkeyBroilerWeight requestData)
        {
            // Guid.Parse throws on a missing or malformed Id. The nullable Gender cast keeps null
            // as null and passes any other integer through, even one that Gender defines no member
            // for.
            TurkeyBroilerWeightRequestData apiData = new TurkeyBroilerWeightRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                UniformityPercentage = requestData.UniformityPercentage,
                WeightPerAnimal = requestData.WeightPerAnimal,
                Gender = (Gender?)(requestData.Gender),
                ActivityTick = requestData.ActivityTick,
                Comment = requestData.Comment,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
            };
            return apiData;
        }
    }
}
