/*
 * Temperature reading response with non-nullable values plus FarmId and IsDeleted; unlike the
 * response in the V2 namespace, it has no SourceType.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface ITemperatureResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        Guid LocationId { get; set; }
        decimal Temperature { get; set; }
        long ActivityTick { get; set; }
        bool IsDeleted { get; set; }
    }
}
