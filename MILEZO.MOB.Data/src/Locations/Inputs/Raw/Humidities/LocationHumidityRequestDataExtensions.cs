/*
 * Converts a local humidity model into the request object sent to the API, copying the id,
 * location, humidity, activity tick and both timestamps.
 */
using System;

using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.Location;
using MILEZO.Shared.Core.Units;

using MILEZO.Shared.Core.Enums;
using MILEZO.MOB.Api.Locations.Inputs.Raw.Humidities;

namespace MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities
{
    public static class LocationHumidityRequestDataExtensions
    {
        public static LocationHumidityRequestData ToApiModel(this LocationHumidity requestData)
        {
            // Guid.Parse throws if Id is null or not a GUID, so the model needs a valid id before
            // it is sent; SensorPlacement and SourceType are not copied into the request.
            return new LocationHumidityRequestData()
            {
                Id = Guid.Parse(requestData.Id),

                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),

                Humidity = requestData.TodayHumidity != null
                                        ? (decimal)requestData.TodayHumidity
                                        : (decimal?)null,

                ActivityTick = requestData.ActivityTick,

                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
        }
    }
}
