/*
 * Version 3 weight sync request. Uniformity is a nullable decimal UniformityPercentage, matching
 * the BroilerWeightObjectInfoV3 metadata, alongside per-animal weight and a Comment.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V3.Weight
{
    public interface IBroilerWeightRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        decimal? UniformityPercentage { get; set; }

        decimal? WeightPerAnimal { get; set; }

        long? ActivityTick { get; set; }

        String Comment { get; set; }
    }
}
