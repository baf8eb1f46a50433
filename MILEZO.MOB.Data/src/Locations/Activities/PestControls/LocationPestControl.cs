/*
 * Plain model of one pest-control activity at a location; ids are held as strings, and the
 * activity time is held as the nullable ActivityTick.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Locations.Activities.PestControls
{
    public class LocationPestControl : BaseFarmModel
    {
        public string LocationId { get; set; }
        public string Description { get; set; }
        public decimal? Dosage { get; set; }
        public string Method { get; set; }
        public string PesticideId { get; set; }
        public string ServiceProviderId { get; set; }
        public string ServiceNo { get; set; }
        public long? ActivityTick { get; set; }
    }
}
