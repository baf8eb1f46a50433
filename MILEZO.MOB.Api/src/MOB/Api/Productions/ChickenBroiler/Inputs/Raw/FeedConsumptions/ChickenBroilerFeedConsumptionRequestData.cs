/*
 * Request body for a feed consumption entry, with all fields nullable. SiloId and
 * TotalFeedConsumption stay nullable in the response as well, and Comment is free text.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.FeedConsumption;
using System;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.FeedConsumptions
{
    public class ChickenBroilerFeedConsumptionRequestData : BaseSyncRequestData, IBroilerFeedConsumptionRequestDto
    {
        public Guid? Id { get; set; }

        public Guid? LocationId { get; set; }

        public Guid? SiloId { get; set; }

        public decimal? TotalFeedConsumption { get; set; }

        public long? ActivityTick { get; set; }

        public string Comment { get; set; }
    }
}
