/*
 * Liveability curve value as returned, adding Id, FarmId, Ctime and Cby to the request members;
 * none of them is nullable.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V1
{
    public interface ICurveLiveabilityResponseDto
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        Guid CurveProfileId { get; set; }
        bool IsAuto { get; set; }
        int Day { get; set; }
        decimal Liveability { get; set; }
        long Ctime { get; set; }
        Guid Cby { get; set; }
    }
}
