/*
 * Holds one raw humidity reading from the server; beyond the request fields it adds FarmId,
 * SensorPlacement and SourceType, and nothing here is nullable.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Location.V2;
using System;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Api.Locations.Inputs.Raw.Humidities
{
    public class LocationHumidityResponseData :
        BaseResponseDto, IHumidityResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        /// <summary>
        /// Humidity is decimal, so a fresh instance reads 0 until it is set.
        /// </summary>
        public decimal Humidity { get; set; }
        public SensorPlacement SensorPlacement { get; set; }
        public SourceType SourceType { get; set; }
        public long ActivityTick { get; set; }

        public LocationHumidityResponseData()
        {
        }
    }
}
