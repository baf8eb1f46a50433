/*
 * Holds one cleaning activity at a farm location. The ids are kept as strings and Dosage and
 * ActivityTick are nullable; the API extensions convert these to and from Guids.
 */
using MILEZO.MOB.Data.Model;
namespace MILEZO.MOB.Data.Locations.Activities.Cleanings
{
    public class LocationCleaning : BaseFarmModel
    {
        public string LocationId { get; set; }
        public string CleaningSubstanceId { get; set; }
        public string Description { get; set; }
        public decimal? Dosage { get; set; }
        public string Method { get; set; }
        public string ServiceProviderId { get; set; }
        public string ServiceNo { get; set; }
        public long? ActivityTick { get; set; }
    }
}
