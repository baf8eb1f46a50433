/*
 * Holds one duck broiler vaccination record as a farm model that implements IVaccination. It has
 * the same field set as the treatment record, except that VaccineId takes the place of
 * MedicamentId.
 */
namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Vaccinations
{
    using Model;
    using Productions.Common.Activities.Vaccinations;

    /// <summary>
    /// 鴨予肉雞疫苗，存放疫苗資料。
    /// </summary>
    public class DuckBroilerVaccination : BaseFarmModel, IVaccination
    {
        public string LocationId { get; set; }

        public long? ActivityTick { get; set; }

        public string VaccineId { get; set; }

        public string DeliverySlipNo { get; set; }

        public decimal? Dosage { get; set; }

        /// <summary>
        /// Stored as an int? code; the API extension methods cast it to and from the shared
        /// DosageUnit enum.
        /// </summary>
        public int? DosageUnit { get; set; }

        public int? TreatmentDays { get; set; }

        public int? WaitingTime { get; set; }

        public string Description { get; set; }

        public string DocumentNo { get; set; }

        public int? RouteType { get; set; }

        public string ApplyingPersonId { get; set; }

        public string VeterinarianId { get; set; }

        public string ChargeNumber { get; set; }
    }
}
