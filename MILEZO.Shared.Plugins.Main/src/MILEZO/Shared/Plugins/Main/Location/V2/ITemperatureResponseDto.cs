/*
 * Temperature response that adds a SourceType enum to the V1 members; every member is
 * non-nullable.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.Main.Location.V2
{
    public interface ITemperatureResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        Guid LocationId { get; set; }
        decimal Temperature { get; set; }
        long ActivityTick { get; set; }
        SourceType SourceType { get; set; }
        bool IsDeleted { get; set; }
    }
}
