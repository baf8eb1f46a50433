/*
 * Incoming V1 feed consumption record in which every field is nullable. The V1 response makes Id,
 * LocationId, Gender and ActivityTick non-null.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.FeedConsumption
{
    public interface IFeedConsumptionRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        Guid? SiloId { get; set; }

        decimal? FeedConsumptionPerAnimal { get; set; }

        decimal? TotalFeedConsumption { get; set; }

        Gender? Gender { get; set; }

        long? ActivityTick { get; set; }
    }
}
