/*
 * Curve profile request with a name, a breed name and optional ProductionType and EnvironmentType
 * enums; every field, FarmId included, may be null.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2
{
    public interface ICurveProfileRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? FarmId { get; set; }
        string Name { get; set; }
        ProductionType? ProductionType { get; set; }
        EnvironmentType? EnvironmentType { get; set; }
        string BreedName { get; set; }
    }
}
