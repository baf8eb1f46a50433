/*
 * Local data model for one litter-quality record of a duck broiler location, holding the location,
 * activity time and an optional amount.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Activities.LitterQualities;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.LitterQualities
{
    public class DuckBroilerLitterQuality : BaseFarmModel, ILitterQuality
    {
        public string LocationId { get; set; }

        public long? ActivityTick { get; set; }

        public decimal? Amount { get; set; }
    }
}
