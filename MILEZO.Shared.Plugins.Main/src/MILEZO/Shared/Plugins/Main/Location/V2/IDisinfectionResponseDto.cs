/*
 * Disinfection response in the V2 namespace. Id, LocationId, FarmId, DisinfectantId and
 * ActivityTick are non-nullable, while ServiceProviderId and Dosage may be null, and IsObsolete
 * and IsDeleted are carried as in the other activity responses.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Location.V2
{
    public interface IDisinfectionResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid LocationId { get; set; }
        Guid FarmId { get; set; }
        Guid DisinfectantId { get; set; }
        string Description { get; set; }
        decimal? Dosage { get; set; }
        string Method { get; set; }
        Guid? ServiceProviderId { get; set; }
        string ServiceNo { get; set; }
        long ActivityTick { get; set; }
        bool IsObsolete { get; set; }
        bool IsDeleted { get; set; }
    }
}
