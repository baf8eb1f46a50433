/*
 * One day of liveability curve data: an IsAuto flag and a decimal Liveability for the given Day.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V1
{
    public interface ICurveLiveabilityRequestDto
    {
        Guid CurveProfileId { get; set; }
        bool IsAuto { get; set; }
        int Day { get; set; }
        decimal Liveability { get; set; }
    }
}
