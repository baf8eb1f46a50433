/*
 * Campylobacter response carrying the request's fields as non-nullable values. It also returns
 * FarmId and an IsDeleted flag with each record.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Campylobacter
{
    public interface IBroilerCampylobacterResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }

        Guid FarmId { get; set; }

        Guid LocationId { get; set; }

        Guid VeterinarianId { get; set; }

        long ActivityTick { get; set; }

        string Description { get; set; }

        bool IsDeleted { get; set; }
    }
}
