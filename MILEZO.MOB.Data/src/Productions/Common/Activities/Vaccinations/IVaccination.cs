/*
 * A farm-scoped vaccination record: location, tick, vaccine, dosage with an integer unit code,
 * treatment days, waiting time, route, applying person, veterinarian, and slip, document and
 * charge numbers.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations
{
    public interface IVaccination : IFarmModel
    {
        string LocationId { get; set; }
        long? ActivityTick { get; set; }
        /// <summary>
        /// This interface has the same members as ITreatment, except VaccineId stands where
        /// ITreatment has MedicamentId.
        /// </summary>
        string VaccineId { get; set; }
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
