/*
 * Converts a local temperature model into the request object sent to the API, copying the id,
 * location, temperature, activity tick and both timestamps.
 */
using System;

using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Location;
using MILEZO.Shared.Core.Units;

using MILEZO.Shared.Core.Enums;
using MILEZO.MOB.Api.Locations.Inputs.Raw.Temperatures;

namespace MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures
{
    public static class LocationTemperatureRequestDataExtensions
    {
        public static LocationTemperatureRequestData ToApiModel(this LocationTemperature requestData)
        {
            // Guid.Parse throws if Id is null or not a GUID, so the model needs a valid id before
            // it is sent; SensorPlacement and SourceType are not copied into the request.
            return new LocationTemperatureRequestData()
            {
                Id = Guid.Parse(requestData.Id),

                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),

                Temperature = requestData.TodayTemperature != null
                                        ? (decimal)requestData.TodayTemperature
                                        : (decimal?)null,

                ActivityTick = requestData.ActivityTick,

                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
        }
    }
}
