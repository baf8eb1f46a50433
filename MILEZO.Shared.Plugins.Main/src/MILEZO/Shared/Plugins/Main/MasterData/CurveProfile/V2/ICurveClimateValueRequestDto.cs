/*
 * One day of climate curve data, giving temperature and humidity each as a Min and Max decimal
 * pair, plus an IsAuto flag.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2
{
    public interface ICurveClimateValueRequestDto
    {
        Guid CurveProfileId { get; set; }
        bool IsAuto { get; set; }
        int Day { get; set; }
        decimal TemperatureMin { get; set; }
        decimal TemperatureMax { get; set; }
        decimal HumidityMin { get; set; }
        decimal HumidityMax { get; set; }
    }
}
