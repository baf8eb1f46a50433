/*
 * Turns a local power failure into the API request object. Id and FarmId are parsed from strings
 * into Guids, and the tick, description and timestamps are copied as they are.
 */
using MILEZO.MOB.Api.Farm.Activities.PowerFailures;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Farms.Activities.PowerFailures
{
    public static class FarmPowerFailureRequestDataExtensions
    {
        public static FarmPowerFailureRequestData ToApiModel(this FarmPowerFailure requestData)
        {
            // Guid.Parse throws on a null or malformed Id. FarmId uses the helper that produces a
            // nullable Guid.
            var model = new FarmPowerFailureRequestData()
            {
                Id = Guid.Parse(requestData.Id),
                FarmId = DataParsingHelper.StringToNullableGuid(requestData.FarmId),
                ActivityTick = requestData.ActivityTick,
                Description = requestData.Description,
            };

            // Timestamps are copied after construction, from the base model's CreatedTime and
            // ModifiedTime.
            model.Ctime = requestData.CreatedTime;
            model.Mtime = requestData.ModifiedTime;

            return model;
        }
    }

}
