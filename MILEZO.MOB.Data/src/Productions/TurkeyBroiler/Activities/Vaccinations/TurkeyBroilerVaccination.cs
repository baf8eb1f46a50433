/*
 * Local record of one turkey-broiler vaccination. It stores ids as strings and enum-like fields as
 * nullable numbers; the extension methods convert it to and from the API's request and response
 * types.
 */
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Vaccinations
{
    public class TurkeyBroilerVaccination : Model.BaseFarmModel, IVaccination
    {
        public string LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public string VaccineId { get; set; }
        public string DeliverySlipNo { get; set; }
        public decimal? Dosage { get; set; }
        /// <summary>
        /// Holds the numeric value of the API's DosageUnit enum; ToModel casts it from the enum and
        /// ToApiModel casts it back.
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
