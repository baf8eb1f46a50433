/*
 * One day of water curve values, given as a MinFactor and MaxFactor decimal pair plus IsAuto.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2
{
    public interface ICurveWaterValueRequestDto
    {
        Guid CurveProfileId { get; set; }
        bool IsAuto { get; set; }
        int Day { get; set; }
        decimal MinFactor { get; set; }
        decimal MaxFactor { get; set; }
    }
}
