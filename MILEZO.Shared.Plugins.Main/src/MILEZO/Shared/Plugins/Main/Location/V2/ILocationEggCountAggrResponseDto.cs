/*
 * Egg count aggregate with an optional SensorId, plus SensorName and SensorPlacement, holding a
 * decimal Sum rather than an Avg.
 */
using System;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.Main.Location.V2
{
    public interface ILocationEggCountAggrResponseDto : ILocationAggrResponseDto
    {
        Guid? SensorId { get; set; }
        string SensorName { get; set; }
        decimal Sum { get; set; }        
        SensorPlacement SensorPlacement { get; set; }
    }
}
