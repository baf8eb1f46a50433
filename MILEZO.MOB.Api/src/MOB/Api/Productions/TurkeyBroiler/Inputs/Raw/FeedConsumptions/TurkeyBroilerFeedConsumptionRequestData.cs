/*
 * Request values for one feed consumption entry: location, optional silo, total amount, tick and
 * comment, each of which may be left null; TotalFeedConsumption is a decimal so fractional amounts
 * stay exact.
 */
using System;
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.FeedConsumption;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions
{
    public class TurkeyBroilerFeedConsumptionRequestData : BaseSyncRequestData, ITurkeyFeedConsumptionRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public Guid? SiloId { get; set; }
        public decimal? TotalFeedConsumption { get; set; }
        public long? ActivityTick { get; set; }
        public string Comment { get; set; }
    }
}
