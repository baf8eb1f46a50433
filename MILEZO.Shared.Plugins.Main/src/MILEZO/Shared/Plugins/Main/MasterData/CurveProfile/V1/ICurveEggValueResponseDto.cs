/*
 * Egg curve value as returned, adding Id, FarmId, Ctime and Cby to the request's members; Ctime is
 * a long and Cby a Guid.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V1
{
    public interface ICurveEggValueResponseDto
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        Guid CurveProfileId { get; set; }
        int Day { get; set; }
        bool IsAuto { get; set; }
        decimal EggMassCum { get; set; }        
        decimal EggsPerHenHousedCum { get; set; }
        long Ctime { get; set; }
        Guid Cby { get; set; }
    }
}
