/*
 * Holds one raw humidity reading sent to the server; Id, LocationId, Humidity and ActivityTick are
 * all nullable, so unset ones stay null.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.Main.Location.V2;
using System;

namespace MILEZO.MOB.Api.Locations.Inputs.Raw.Humidities
{
    public class LocationHumidityRequestData :
        BaseSyncRequestData, IHumidityRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public decimal? Humidity { get; set; }
        public long? ActivityTick { get; set; }

        public LocationHumidityRequestData()
        {
        }
    }
}
