/*
 * Egg-weight sync request with all fields nullable and no MoveInId. It carries only the number of
 * weighed eggs and their total weight.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.EggWeight
{
    public interface ILayerEggWeightRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? LocationId { get; set; }
        long? ActivityTick { get; set; }

        int? NumOfWeighedEggs { get; set; }
        decimal? TotalWeight { get; set; }
    }
}
