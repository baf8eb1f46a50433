/*
 * Local record of one feed-consumption entry: location, silo, total amount, source type, activity
 * tick and a free-text comment. MeasurementType is marked Obsolete, so any code that refers to it
 * gets a build warning.
 */
using System;
using MILEZO.MOB.Data.Model;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.FeedConsumptions
{
    public class LayerCommercialFeedConsumption : BaseFarmModel, Common.Inputs.Raw.FeedConsumptions.IFeedConsumption
    {
        public string LocationId { get; set; }
        public string SiloId { get; set; }
        public decimal? TotalFeedConsumption { get; set; }
        [Obsolete]
        public int? MeasurementType { get; set; }
        public int? SourceType { get; set; }
        public long? ActivityTick { get; set; }
        public string Comment { get; set; }
    }
}
