/*
 * Water curve value as returned, adding Id, FarmId, Ctime and Cby to the request's Day, IsAuto and
 * factor pair.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2
{
    public interface ICurveWaterValueResponseDto
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        Guid CurveProfileId { get; set; }
        bool IsAuto { get; set; }
        int Day { get; set; }
        decimal MinFactor { get; set; }
        decimal MaxFactor { get; set; }
        long Ctime { get; set; }
        Guid Cby { get; set; }
    }
}
