/*
 * Sends an egg-weighing result as a count of weighed eggs and their combined weight, not as a
 * per-egg value.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.EggWeight;
using System;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.EggWeights
{
    public class LayerCommercialEggWeightRequestData : BaseSyncRequestData, ILayerEggWeightRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public int? NumOfWeighedEggs { get; set; }
        public decimal? TotalWeight { get; set; }
    }
}
