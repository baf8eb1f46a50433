/*
 * Holds one daily feed-consumption aggregate row; its Id is a Guid, whereas the water and weight
 * aggregate rows use a string Id.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Location.V1;
using System;

namespace MILEZO.MOB.Api.Productions.Locations.Inputs.Aggregated.Daily.FeedConsumptions
{
    public class LocationFeedConsumptionDailyAggrResponseData :
        BaseResponseDto, ILocationFeedAggrResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        /// <summary>
        /// Sum, the ticks and ItemCount are non-nullable, so each is zero on a fresh instance.
        /// </summary>
        public decimal Sum { get; set; }
        public long FromTick { get; set; }
        public long ToTick { get; set; }
        public int ItemCount { get; set; }
    }
}
