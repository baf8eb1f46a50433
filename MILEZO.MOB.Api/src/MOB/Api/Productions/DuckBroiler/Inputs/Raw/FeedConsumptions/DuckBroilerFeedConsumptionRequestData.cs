/*
 * Request body for one feed-consumption entry. It records an optional silo, the total amount, a
 * tick and a free-text comment.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V2.FeedConsumption;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions
{
    public class DuckBroilerFeedConsumptionRequestData : BaseSyncRequestData, IDuckFeedConsumptionRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        /// <summary>
        /// SiloId is nullable like every other field, so an entry can be sent without naming a
        /// silo.
        /// </summary>
        public Guid? SiloId { get; set; }
        public decimal? TotalFeedConsumption { get; set; }
        public long? ActivityTick { get; set; }
        public string Comment { get; set; }
    }
}
