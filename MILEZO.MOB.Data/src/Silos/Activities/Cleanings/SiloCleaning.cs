/*
 * Local record of one silo cleaning activity for a farm, holding string ids of the silo, cleaning
 * substance and service provider plus dosage, method, service number and a nullable long activity
 * time.
 */
using SQLite;
using MILEZO.MOB.Data.Model;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.Cleanings
{
    public class SiloCleaning : BaseFarmModel
    {
        public string SiloId { get; set; }
        public string CleaningSubstanceId { get; set; }
        public string Description { get; set; }
        public decimal? Dosage { get; set; }
        public string Method { get; set; }
        public string ServiceProviderId { get; set; }
        public string ServiceNo { get; set; }
        public long? ActivityTick { get; set; }
    }
}
