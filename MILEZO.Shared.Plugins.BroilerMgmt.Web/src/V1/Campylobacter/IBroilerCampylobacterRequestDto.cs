/*
 * Campylobacter sync request with an optional id, location, veterinarian, ActivityTick and
 * description. The nullable types let a client leave any field unset.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Campylobacter
{
    public interface IBroilerCampylobacterRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        Guid? VeterinarianId { get; set; }

        long? ActivityTick { get; set; }

        string Description { get; set; }
    }
}
