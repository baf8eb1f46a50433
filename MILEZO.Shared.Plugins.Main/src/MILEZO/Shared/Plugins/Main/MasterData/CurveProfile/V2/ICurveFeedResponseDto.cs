/*
 * Feed curve response. Id, FarmId, CurveProfileId, IsHardChange and Gender are non-nullable, while
 * the five component ids stay nullable, so any component slot may be empty.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2
{
    public interface ICurveFeedResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        Guid CurveProfileId { get; set; }
        bool IsHardChange { get; set; }
        Gender Gender { get; set; }
        Guid? Component01Id { get; set; }
        Guid? Component02Id { get; set; }
        Guid? Component03Id { get; set; }
        Guid? Component04Id { get; set; }
        Guid? Component05Id { get; set; }
        bool IsDeleted { get; set; }
    }
}
