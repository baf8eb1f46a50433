/*
 * Climate curve value as returned, with the request's Day, IsAuto and min/max pairs plus Id,
 * FarmId, Ctime and Cby, all non-nullable.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2
{
    public interface ICurveClimateValueResponseDto
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        Guid CurveProfileId { get; set; }
        bool IsAuto { get; set; }
        int Day { get; set; }
        decimal TemperatureMin { get; set; }
        decimal TemperatureMax { get; set; }
        decimal HumidityMin { get; set; }
        decimal HumidityMax { get; set; }
        long Ctime { get; set; }
        Guid Cby { get; set; }
    }
}
