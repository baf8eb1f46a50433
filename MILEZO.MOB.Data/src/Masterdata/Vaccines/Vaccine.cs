/*
 * Farm-scoped vaccine master-data record. The dosage unit is kept as a nullable integer instead of
 * an enum.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Masterdata.Vaccines
{
    public class Vaccine : BaseFarmModel
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public decimal? Dosage { get; set; }
        public int? DosageUnit { get; set; }
        public int? WaitingTime { get; set; }
        public int? TreatmentDays { get; set; }
    }
}
