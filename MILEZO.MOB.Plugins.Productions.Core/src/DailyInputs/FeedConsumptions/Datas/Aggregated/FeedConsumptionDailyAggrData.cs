/*
 * Pairs a wrapped daily aggregated location feed-consumption model with an animal count, and the
 * constructor creates an empty ModelData so it is never null after construction.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Datas.Aggregated
{
    public class FeedConsumptionDailyAggrData
    {
        public ModelData<LocationFeedConsumptionDailyAggr> ModelData { get; set; }

        public int TotalAnimal { get; set; }

        public FeedConsumptionDailyAggrData()
        {
            this.ModelData = new ModelData<LocationFeedConsumptionDailyAggr>();
        }
    }
}
