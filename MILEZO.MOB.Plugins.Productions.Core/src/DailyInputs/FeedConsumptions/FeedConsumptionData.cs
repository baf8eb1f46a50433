/*
 * Carries one feed-consumption entry's model data together with bird counts, animal total, today's
 * aim with min and max bounds, and a max-reached flag.
 */
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.CurveProfiles;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common;
using MILEZO.MOB.Data.Productions;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions
{
    public class FeedConsumptionData<T> where T : IFeedConsumption
    {
        public ModelData<T> ModelData
        { get; set; }

        public ProductionBirdCountData BirdCount
        { get; set; }
        public int TotalAnimal
        { get; set; }
        public decimal? AimForToday
        { get; set; }
        public decimal? AimForTodayMin
        { get; set; }
        public decimal? AimForTodayMax
        { get; set; }

        public bool IsMaxReach
        { get; set; }

        public FeedConsumptionData()
        {
            // ModelData is the only property set here; BirdCount stays null and the numeric,
            // nullable and flag properties keep their defaults until a caller assigns them.
            this.ModelData = new ModelData<T>();
        }



    }

}
