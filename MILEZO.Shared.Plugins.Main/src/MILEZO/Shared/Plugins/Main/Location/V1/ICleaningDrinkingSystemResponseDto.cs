/*
 * Response counterpart of the drinking-system cleaning request. Id, LocationId,
 * CleaningSubstanceId and ActivityTick become non-nullable, and FarmId, IsObsolete and IsDeleted
 * are added. ServiceProviderId and Dosage stay nullable.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface ICleaningDrinkingSystemResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid LocationId { get; set; }
        Guid FarmId { get; set; }
        Guid CleaningSubstanceId { get; set; }
        string Description { get; set; }
        Guid? ServiceProviderId { get; set; }
        decimal? Dosage { get; set; }
        string Method { get; set; }
        string ServiceNo { get; set; }
        long ActivityTick { get; set; }
        bool IsObsolete { get; set; }
        bool IsDeleted { get; set; }
    }
}
