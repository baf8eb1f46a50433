/*
 * Holds one daily temperature aggregate row: a string Id, a decimal Avg and a per-sensor SensorId
 * and SensorName, of which only SensorId is nullable.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Location.V2;

namespace MILEZO.MOB.Api.Locations.Inputs.Aggregated.Daily.Temperatures
{
    public class LocationTemperatureDailyAggrResponseData :
        BaseResponseDto, ILocationTemperatureAggrResponseDto
    {
        public string Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        /// <summary>
        /// SensorId is Guid?, so a row may carry no sensor id.
        /// </summary>
        public Guid? SensorId { get; set; }
        public string SensorName { get; set; }
        public decimal Avg { get; set; }
        public SensorPlacement SensorPlacement { get; set; }
        public long FromTick { get; set; }
        public long ToTick { get; set; }
        public int ItemCount { get; set; }
    }
}
