/*
 * Holds one raw temperature reading sent to the server; all four fields are nullable, so any left
 * unset stay null, matching the humidity request.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.Main.Location.V2;
using System;

namespace MILEZO.MOB.Api.Locations.Inputs.Raw.Temperatures
{
    public class LocationTemperatureRequestData :
        BaseSyncRequestData, ITemperatureRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public decimal? Temperature { get; set; }
        public long? ActivityTick { get; set; }

        public LocationTemperatureRequestData()
        {
        }
    }
}
