/*
 * Pest control request; it follows the cleaning request but references a PesticideId instead of a
 * CleaningSubstanceId, and every property may be null.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface IPestControlRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? LocationId { get; set; }
        string Description { get; set; }
        decimal? Dosage { get; set; }
        string Method { get; set; }
        Guid? PesticideId { get; set; }
        Guid? ServiceProviderId { get; set; }
        string ServiceNo { get; set; }
        long? ActivityTick { get; set; }
    }
}
