/*
 * One day of egg curve values; all members are non-nullable, and no base interface is inherited.
 */
using System;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V1
{
    public interface ICurveEggValueRequestDto
    {
        Guid CurveProfileId { get; set; }
        int Day { get; set; }
        bool IsAuto { get; set; }
        decimal EggMassCum { get; set; }        
        decimal EggsPerHenHousedCum { get; set; }
    }
}
