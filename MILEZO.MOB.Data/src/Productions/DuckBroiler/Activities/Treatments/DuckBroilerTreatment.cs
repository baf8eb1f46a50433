/*
 * Holds one duck broiler treatment record as a farm model that implements ITreatment. Every field
 * is a settable property, and the value-type fields are nullable, so a record can carry only the
 * values it has.
 */
namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Treatments
{
    using Model;
    using Productions.Common.Activities.Treatments;

    /// <summary>
    /// 鴨予肉雞治療，存放治療資料。
    /// </summary>
    public class DuckBroilerTreatment : BaseFarmModel, ITreatment
    {
        public string LocationId { get; set; }

        public long? ActivityTick { get; set; }

        public string MedicamentId { get; set; }

        public string DeliverySlipNo { get; set; }

        public decimal? Dosage { get; set; }

        /// <summary>
        /// DosageUnit here and RouteType below are held as int? codes rather than as enum types.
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
