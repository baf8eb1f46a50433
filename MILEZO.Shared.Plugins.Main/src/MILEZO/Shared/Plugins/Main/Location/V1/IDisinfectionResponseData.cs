/*
 * Disinfection response in the V1 namespace. It adds FarmId, IsObsolete and IsDeleted to the
 * request's fields and makes the identifiers and ActivityTick non-nullable, so Dosage is the only
 * nullable value type left.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface IDisinfectionResponseData : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid LocationId { get; set; }
        Guid FarmId { get; set; }
        Guid CleaningSubstanceId { get; set; }
        string Description { get; set; }
        decimal? Dosage { get; set; }
        string Method { get; set; }
        long ActivityTick { get; set; }
        bool IsObsolete { get; set; }
        bool IsDeleted { get; set; }
    }
}
