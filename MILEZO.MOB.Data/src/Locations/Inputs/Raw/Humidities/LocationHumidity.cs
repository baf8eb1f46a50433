/*
 * Plain data model for one humidity reading at a location, kept in local storage and converted to
 * and from API request and response objects by the matching extension classes.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions;

namespace MILEZO.MOB.Data.Locations.Inputs.Raw.Humidities
{
    public class LocationHumidity : BaseFarmModel, IProductionDailyInputModel
    {
        //
        // --- PROPERTIES ------------------------------------------
        //

        public string LocationId { get; set; }

        public decimal? TodayHumidity { get; set; }

        public int? SensorPlacement { get; set; }

        public int? SourceType { get; set; }

        public long? ActivityTick { get; set; }
    }
}
