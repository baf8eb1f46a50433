/*
 * Humidity reading response; every member is non-nullable and FarmId and IsDeleted are added, but
 * unlike the cleaning responses it has no IsObsolete flag.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface IHumidityResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        Guid LocationId { get; set; }
        decimal Humidity { get; set; }
        long ActivityTick { get; set; }
        bool IsDeleted { get; set; }
    }
}
