/*
 * Version 2 weight sync request. It is standalone rather than an extension of the shared weight
 * request, and it holds an optional Uniformity enum and per-animal weight.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.Weight
{
    public interface IBroilerWeightRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        Uniformity? Uniformity { get; set; }

        decimal? WeightPerAnimal { get; set; }

        long? ActivityTick { get; set; }
    }
}
