/*
 * Disinfection request in the V2 namespace. It names the substance DisinfectantId instead of
 * CleaningSubstanceId and adds ServiceProviderId and ServiceNo, all of them nullable.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Location.V2
{
    public interface IDisinfectionRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? LocationId { get; set; }
        Guid? DisinfectantId { get; set; }
        string Description { get; set; }
        decimal? Dosage { get; set; }
        string Method { get; set; }
        Guid? ServiceProviderId { get; set; }
        string ServiceNo { get; set; }
        long? ActivityTick { get; set; }
    }
}
