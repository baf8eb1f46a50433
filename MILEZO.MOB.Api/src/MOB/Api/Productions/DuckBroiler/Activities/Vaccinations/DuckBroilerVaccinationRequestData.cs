/*
 * Request body for creating or updating a duck vaccination record. It carries base sync data plus
 * every vaccination field as optional values.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V1.Vaccination;
using System;
using MILEZO.Shared.Production.Vaccination;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Vaccinations
{
    public class DuckBroilerVaccinationRequestData : BaseSyncRequestData, IVaccinationRequestDto
    {
        /// <summary>
        /// Every value-typed property here is nullable and the strings may be null, so a caller can
        /// leave any field unset.
        /// </summary>
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public Guid? VaccineId { get; set; }
        public string DeliverySlipNo { get; set; }
        /// <summary>
        /// Dosage and DosageUnit are independent nullable properties, and this class does not tie
        /// one to the other.
        /// </summary>
        public decimal? Dosage { get; set; }
        public DosageUnit? DosageUnit { get; set; }
        public int? TreatmentDays { get; set; }
        public int? WaitingTime { get; set; }
        public string Description { get; set; }
        public string DocumentNo { get; set; }
        public RouteType? RouteType { get; set; }
        public Guid? ApplyingPersonId { get; set; }
        public Guid? VeterinarianId { get; set; }
        public string ChargeNumber { get; set; }
    }
}
