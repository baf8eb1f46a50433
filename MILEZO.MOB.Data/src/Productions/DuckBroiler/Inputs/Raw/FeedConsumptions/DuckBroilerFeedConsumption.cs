/*
 * Declares the duck broiler feed-consumption record. It is a plain set of properties for one entry
 * at a location and silo, built on BaseFarmModel and the IFeedConsumption contract, and it
 * declares no behaviour of its own.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MOB.Common.DB;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.FeedConsumptions
{
    public class DuckBroilerFeedConsumption : BaseFarmModel, IFeedConsumption
    {
        public string           LocationId             { get; set; }
        public string           SiloId                 { get; set; }
        /// <summary>
        /// Nullable, so an entry can exist with no amount recorded yet.
        /// </summary>
        public decimal?         TotalFeedConsumption   { get; set; }
        public int?             SourceType             { get; set; }
        public long?            ActivityTick           { get; set; }
        public string           Comment                { get; set; }
    }
}
