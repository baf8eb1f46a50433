/*
 * A farm-scoped treatment record: location, tick, medicament, dosage with an integer unit code,
 * treatment days, waiting time, route, applying person, veterinarian, and slip, document and
 * charge numbers.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Treatments
{
    public interface ITreatment : IFarmModel
    {
        string LocationId { get; set; }
        long? ActivityTick { get; set; }
        /// <summary>
        /// This interface has the same members as IVaccination, except MedicamentId stands where
        /// IVaccination has VaccineId.
        /// </summary>
        string MedicamentId { get; set; }
        string DeliverySlipNo { get; set; }
        decimal? Dosage { get; set; }
        int? DosageUnit { get; set; }
        int? TreatmentDays { get; set; }
        int? WaitingTime { get; set; }
        string Description { get; set; }
        string DocumentNo { get; set; }
        int? RouteType { get; set; }
        string ApplyingPersonId { get; set; }
        string VeterinarianId { get; set; }
        string ChargeNumber { get; set; }
    }
}
