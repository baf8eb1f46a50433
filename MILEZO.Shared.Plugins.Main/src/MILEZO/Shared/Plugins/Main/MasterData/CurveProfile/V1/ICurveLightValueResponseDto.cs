/*
 * Light curve value as returned, adding Id, FarmId, Ctime and Cby; unlike the egg and liveability
 * values, it has no IsAuto flag.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V1
{
    public interface ICurveLightValueResponseDto
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        Guid CurveProfileId { get; set; }
        int Day { get; set; }
        int StartTime { get; set; }
        int EndTime { get; set; }
        int Intensity { get; set; }
        long Ctime { get; set; }
        Guid Cby { get; set; }
    }
}
