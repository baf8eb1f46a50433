/*
 * One day of light curve values, with StartTime, EndTime and Intensity all held as plain ints.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V1
{
    public interface ICurveLightValueRequestDto
    {
        Guid CurveProfileId { get; set; }
        int Day { get; set; }
        int StartTime { get; set; }
        int EndTime { get; set; }
        int Intensity { get; set; }
    }
}
