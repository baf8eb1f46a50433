/*
 * Holds the state behind one daily water consumption entry: the edited model wrapped in ModelData,
 * the bird count, the animal total, today's aim with its minimum and maximum, and a max-reached
 * flag.
 */
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions
{
    public class WaterConsumptionData<T> where T: IWaterConsumption
    {
        public ModelData<T> ModelData { get; set; }
        public ProductionBirdCountData BirdCount { get; set; }
        public int TotalAnimal { get; set; }
        public decimal? AimForToday { get; set; }
        public decimal? AimForTodayMin { get; set; }
        public decimal? AimForTodayMax { get; set; }
        public bool IsMaxReach { get; set; }

        public WaterConsumptionData()
        {
            // Created here so that a new instance never has a null ModelData.
            ModelData = new ModelData<T>();
        }
    }
}
