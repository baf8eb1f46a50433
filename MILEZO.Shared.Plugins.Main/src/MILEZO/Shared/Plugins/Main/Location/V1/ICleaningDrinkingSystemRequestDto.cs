/*
 * Request shape for a drinking-system cleaning record; every property is nullable or a string, so
 * any field may be null, including Id, LocationId and ActivityTick.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface ICleaningDrinkingSystemRequestDto : IBaseSyncRequestData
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
