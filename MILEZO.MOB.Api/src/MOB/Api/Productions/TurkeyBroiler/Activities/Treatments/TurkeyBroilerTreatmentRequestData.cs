/*
 * Carries the treatment fields that a client sends, each nullable or a string so it can be left
 * unset. The matching response type makes the medicament, dosage, unit, days and waiting time
 * non-nullable, and adds a FarmId that has no property here.
 */
using System;
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.Treatment;
using MILEZO.Shared.Production.Treatment;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Treatments
{
    /// <summary>
    /// Treatment to send. It has the same shape as a vaccination, but refers to a medicament
    /// instead of a vaccine.
    /// </summary>
    public class TurkeyBroilerTreatmentRequestData : BaseSyncRequestData, ITreatmentRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public long? ActivityTick { get; set; }

        public Guid? MedicamentId { get; set; }
        public string DeliverySlipNo { get; set; }
        /// <summary>
        /// Dosage and DosageUnit are separate nullable values, so either one can be sent without
        /// the other.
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
