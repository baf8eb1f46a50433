/*
 * Humidity response that differs from the V1 one only by a SourceType enum value next to the
 * reading; all of its members are non-nullable.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.Main.Location.V2
{
    public interface IHumidityResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        Guid LocationId { get; set; }
        decimal Humidity { get; set; }
        long ActivityTick { get; set; }
        SourceType SourceType { get; set; }
        bool IsDeleted { get; set; }
    }
}
