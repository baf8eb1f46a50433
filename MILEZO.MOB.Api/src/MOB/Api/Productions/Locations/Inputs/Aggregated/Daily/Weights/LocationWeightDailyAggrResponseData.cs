/*
 * Holds one daily weight aggregate row: a string Id with an Avg, where the feed and water rows
 * carry a Sum instead.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Location.V2;

namespace MILEZO.MOB.Api.Productions.Locations.Inputs.Aggregated.Daily.Weights
{
    public class LocationWeightDailyAggrResponseData :
        BaseResponseDto, ILocationWeightAggrResponseDto
    {
        public string Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        /// <summary>
        /// Avg is decimal, zero on a fresh instance.
        /// </summary>
        public decimal Avg { get; set; }
        public long FromTick { get; set; }
        public long ToTick { get; set; }
        public int ItemCount { get; set; }
    }
}
