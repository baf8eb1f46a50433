/*
 * Carries a vaccination record to send, with every value nullable so that a field left unset stays
 * null instead of holding a type default such as 0 or Guid.Empty.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.Vaccination;
using MILEZO.Shared.Production.Vaccination;
using System;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Activities.Vaccinations
{
    public class LayerCommercialVaccinationRequestData : BaseSyncRequestData, IVaccinationRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public Guid? VaccineId { get; set; }
        public string DeliverySlipNo { get; set; }
        /// <summary>
        /// Dosage only makes sense together with DosageUnit; both are nullable, and nothing in this
        /// class checks that they are set together.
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
