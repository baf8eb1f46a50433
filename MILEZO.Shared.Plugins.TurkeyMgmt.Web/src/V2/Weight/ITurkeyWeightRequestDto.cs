/*
 * V2 weight request with the same nullable fields as V1, restated here rather than inherited.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.Weight
{
    public interface ITurkeyWeightRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        Uniformity? Uniformity { get; set; }

        decimal? WeightPerAnimal { get; set; }

        Gender? Gender { get; set; }

        long? ActivityTick { get; set; }

    }
}
