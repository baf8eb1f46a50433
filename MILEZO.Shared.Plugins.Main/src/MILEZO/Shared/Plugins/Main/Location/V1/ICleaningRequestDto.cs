/*
 * Request shape for a cleaning record, with the same members and types as
 * ICleaningDrinkingSystemRequestDto; every property is nullable or a string.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface ICleaningRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? LocationId { get; set; }
        Guid? CleaningSubstanceId { get; set; }
        string Description { get; set; }
        decimal? Dosage { get; set; }
        string Method { get; set; }
        Guid? ServiceProviderId { get; set; }
        string ServiceNo { get; set; }
        long? ActivityTick { get; set; }
    }
}
