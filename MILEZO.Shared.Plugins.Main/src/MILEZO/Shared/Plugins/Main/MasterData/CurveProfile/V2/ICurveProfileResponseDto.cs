/*
 * Curve profile response; both enums and FarmId become non-nullable and IsDeleted is added, while
 * Name and BreedName remain strings.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2
{
    public interface ICurveProfileResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        string Name { get; set; }
        ProductionType ProductionType { get; set; }
        EnvironmentType EnvironmentType { get; set; }
        string BreedName { get; set; }
        bool IsDeleted { get; set; }
    }
}
