/*
 * Holds one location's humidity model data together with today's humidity aim, given either as a
 * single value or as a min–max range, plus a max-reached flag.
 */
using MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities;
using MILEZO.MOB.Data.Model;


namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Humidities
{
    public class HumidityData
    {
        public ModelData<LocationHumidity> ModelData { get; set; }

        public decimal? AimForToday { get; set; }
        public decimal? AimForTodayMin { get; set; }
        public decimal? AimForTodayMax { get; set; }

        public bool IsMaxReach { get; set; }

        public HumidityData()
        {
            ModelData = new ModelData<LocationHumidity>();
        }
    }
}
