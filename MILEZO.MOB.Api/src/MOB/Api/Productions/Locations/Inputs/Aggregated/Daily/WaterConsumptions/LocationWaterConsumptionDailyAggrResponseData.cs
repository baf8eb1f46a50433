/*
 * Holds one daily water-consumption aggregate row with a string Id and a decimal Sum; all
 * properties are non-nullable value types except Id, so a fresh instance reads zero with a null
 * Id.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Location.V2;

namespace MILEZO.MOB.Api.Productions.Locations.Inputs.Aggregated.Daily.WaterConsumptions
{
    public class LocationWaterConsumptionDailyAggrResponseData :
        BaseResponseDto, ILocationWaterAggrResponseDto
    {
        public string Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public decimal Sum { get; set; }
        public long FromTick { get; set; }
        public long ToTick { get; set; }
        public int ItemCount { get; set; }
    }
}
