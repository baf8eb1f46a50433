/*
 * V1 weight request in which id, location, uniformity, weight per animal, gender and activity time
 * are all nullable. The V2 request declares the same set.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.Weight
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
