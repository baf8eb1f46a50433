/*
 * Sends a feed-consumption entry for a location and ActivityTick, optionally tied to a silo, with
 * a free-text comment.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.FeedConsumption;
using MILEZO.Shared.Production.FeedConsumption;
using System;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions
{
    public class LayerCommercialFeedConsumptionRequestData : BaseSyncRequestData, ILayerFeedConsumptionRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        /// <summary>
        /// SiloId stays nullable in the response too, so an entry need not name a silo.
        /// </summary>
        public Guid? SiloId { get; set; }
        public decimal? TotalFeedConsumption { get; set; }
        public long? ActivityTick { get; set; }
        public string Comment { get; set; }
    }
}
