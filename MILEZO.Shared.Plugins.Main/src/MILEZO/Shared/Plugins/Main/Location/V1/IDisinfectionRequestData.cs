/*
 * Disinfection request in the V1 namespace; it is like the cleaning request but has no
 * ServiceProviderId or ServiceNo, and every property may be null.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface IDisinfectionRequestData : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? LocationId { get; set; }
        Guid? CleaningSubstanceId { get; set; }
        string Description { get; set; }
        decimal? Dosage { get; set; }
        string Method { get; set; }
        long? ActivityTick { get; set; }
    }
}
