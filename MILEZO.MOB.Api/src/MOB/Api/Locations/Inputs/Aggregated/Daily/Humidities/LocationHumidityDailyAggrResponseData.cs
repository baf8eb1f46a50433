/*
 * Holds one daily humidity aggregate row with a string Id and an Avg; unlike the temperature and
 * egg-count rows it has no SensorId or SensorName.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Location.V2;

namespace MILEZO.MOB.Api.Locations.Inputs.Aggregated.Daily.Humidities
{
    public class LocationHumidityDailyAggrResponseData :
        BaseResponseDto, ILocationHumidityAggrResponseDto
    {
        public string Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        /// <summary>
        /// Avg and ItemCount default to zero on a fresh instance.
        /// </summary>
        public decimal Avg { get; set; }
        public SensorPlacement SensorPlacement { get; set; }
        public long FromTick { get; set; }
        public long ToTick { get; set; }
        public int ItemCount { get; set; }
    }
}
