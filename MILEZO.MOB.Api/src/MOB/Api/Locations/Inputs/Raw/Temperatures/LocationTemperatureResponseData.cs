/*
 * Holds one raw temperature reading from the server; it adds FarmId, SensorPlacement and
 * SourceType to the request fields, and none is nullable.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Location.V2;
using System;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Api.Locations.Inputs.Raw.Temperatures
{
    public class LocationTemperatureResponseData :
        BaseResponseDto, ITemperatureResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        /// <summary>
        /// Temperature is decimal, reading 0 on a fresh instance.
        /// </summary>
        public decimal Temperature { get; set; }
        public SensorPlacement SensorPlacement { get; set; }
        public SourceType SourceType { get; set; }
        public long ActivityTick { get; set; }

        public LocationTemperatureResponseData()
        {
        }
    }
}
