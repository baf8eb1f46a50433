/*
 * Holds one day's temperature inputs: the modelled location temperature plus either a single
 * target or a min/max target range, which the temperature properties read and format.
 */
using MILEZO.MOB.Data.Locations.Inputs.Raw.Temperatures;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Temperatures
{
    public class TemperatureData
    {
        public ModelData<LocationTemperature> ModelData { get; set; }

        public decimal? AimForToday { get; set; }

        public decimal? AimForTodayMin { get; set; }

        public decimal? AimForTodayMax { get; set; }

        public bool IsMaxReach { get; set; }

        public TemperatureData()
        {
            ModelData = new ModelData<LocationTemperature>();
        }
    }
}
