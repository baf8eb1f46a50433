/*
 * Holds one daily egg-count aggregate row; unlike the raw records its Id is a string, and only
 * SensorId is nullable.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Location.V2;

namespace MILEZO.MOB.Api.Locations.Inputs.Aggregated.Daily.EggCounts
{
    public class LocationEggCountDailyAggrResponseData :
        BaseResponseDto, ILocationEggCountAggrResponseDto
    {
        public string Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public Guid? SensorId { get; set; }
        public string SensorName { get; set; }
        /// <summary>
        /// Sum is decimal; with FromTick, ToTick and ItemCount it is non-nullable, so a fresh
        /// instance holds zero.
        /// </summary>
        public decimal Sum { get; set; }
        public SensorPlacement SensorPlacement { get; set; }
        public long FromTick { get; set; }
        public long ToTick { get; set; }
        public int ItemCount { get; set; }
    }
}
