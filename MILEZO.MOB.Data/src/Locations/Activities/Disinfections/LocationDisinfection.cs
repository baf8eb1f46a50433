/*
 * Holds one disinfection activity at a farm location. CleaningSubstanceId holds the disinfectant
 * id, and the API extensions map it to and from DisinfectantId.
 */
using MILEZO.MOB.Data.Model;
namespace MILEZO.MOB.Data.Locations.Activities.Disinfections
{
    public class LocationDisinfection : BaseFarmModel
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
