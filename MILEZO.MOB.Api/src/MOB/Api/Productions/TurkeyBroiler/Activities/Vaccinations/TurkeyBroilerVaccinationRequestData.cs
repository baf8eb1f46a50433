/*
 * Carries the vaccination fields that a client sends, named and typed like the treatment request
 * except that VaccineId takes the place of MedicamentId. The response type makes the vaccine,
 * dosage, unit, days and waiting time non-nullable, and adds FarmId.
 */
using System;
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.Vaccination;
using MILEZO.Shared.Production.Vaccination;


namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Vaccinations
{
    /// <summary>
    /// Vaccination to send. All fields are nullable, so any of them can be omitted.
    /// </summary>
    public class TurkeyBroilerVaccinationRequestData : BaseSyncRequestData, IVaccinationRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public long? ActivityTick { get; set; }

        public Guid? VaccineId { get; set; }
        public string DeliverySlipNo { get; set; }
        public decimal? Dosage { get; set; }
        public DosageUnit? DosageUnit { get; set; }
        public int? TreatmentDays { get; set; }
        /// <summary>
        /// TreatmentDays and WaitingTime are plain int? values with no range check here, so zero or
        /// negative numbers are stored as given.
        /// </summary>
        public int? WaitingTime { get; set; }
        public string Description { get; set; }
        public string DocumentNo { get; set; }
        public RouteType? RouteType { get; set; }
        public Guid? ApplyingPersonId { get; set; }
        public Guid? VeterinarianId { get; set; }       
        public string ChargeNumber { get; set; }
       
    }
}
