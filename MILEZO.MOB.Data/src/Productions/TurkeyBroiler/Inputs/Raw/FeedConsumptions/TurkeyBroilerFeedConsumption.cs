/*
 * Plain stored record of feed consumed, with optional silo, location, activity tick, source type
 * and comment. Its manager, API manager and conversion extensions read and write these properties.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.FeedConsumptions
{
	public class TurkeyBroilerFeedConsumption : BaseFarmModel, IFeedConsumption
	{        
        public string LocationId { get; set; }
        public string SiloId { get; set; }
        public decimal? TotalFeedConsumption { get; set; }
        public int? SourceType { get; set; }
        public long? ActivityTick { get; set; }
        public string Comment { get; set; }
	}
}
