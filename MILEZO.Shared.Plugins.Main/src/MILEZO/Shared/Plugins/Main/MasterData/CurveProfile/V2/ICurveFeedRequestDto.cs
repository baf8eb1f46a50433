/*
 * Feed curve request tied to a curve profile, with IsHardChange, Gender and five component ids
 * from Component01Id to Component05Id; like every other field here, each of these may be null.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2
{
    public interface ICurveFeedRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? CurveProfileId { get; set; }
        bool? IsHardChange { get; set; }
        Gender? Gender { get; set; }
        Guid? Component01Id { get; set; }
        Guid? Component02Id { get; set; }
        Guid? Component03Id { get; set; }
        Guid? Component04Id { get; set; }
        Guid? Component05Id { get; set; }
    }
}
