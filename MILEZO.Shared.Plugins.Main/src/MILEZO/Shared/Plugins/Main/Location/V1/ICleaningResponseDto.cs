/*
 * Response shape for a cleaning record, matching ICleaningDrinkingSystemResponseDto member for
 * member. Id, LocationId, FarmId, CleaningSubstanceId and ActivityTick are non-nullable, while
 * ServiceProviderId and Dosage may be null.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface ICleaningResponseDto : IBaseResponseData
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
