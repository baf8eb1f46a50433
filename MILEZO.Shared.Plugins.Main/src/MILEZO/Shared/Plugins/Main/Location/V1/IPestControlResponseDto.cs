/*
 * Pest control response. Id, LocationId, FarmId and ActivityTick are non-nullable, while
 * PesticideId, ServiceProviderId and Dosage stay nullable, so a record can carry no pesticide
 * reference.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface IPestControlResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid LocationId { get; set; }
        Guid FarmId { get; set; }
        string Description { get; set; }
        decimal? Dosage { get; set; }
        string Method { get; set; }
        Guid? PesticideId { get; set; }
        Guid? ServiceProviderId { get; set; }
        string ServiceNo { get; set; }
        long ActivityTick { get; set; }
        bool IsObsolete { get; set; }
        bool IsDeleted { get; set; }
    }
}
