/*
 * Carries one treatment record uploaded by the mobile client, with every value-type field nullable
 * so an upload can leave any of them out. The class holds no logic of its own beyond the
 * properties it exposes for ITreatmentRequestDto and the members it inherits from
 * BaseSyncRequestData.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.Treatment;
using MILEZO.Shared.Production.Treatment;
using System;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Activities.Treatments
{
    /// <summary>
    /// Treatment upload; it matches the vaccination record apart from MedicamentId.
    /// </summary>
    public class LayerCommercialTreatmentRequestData : BaseSyncRequestData, ITreatmentRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public long? ActivityTick { get; set; }
        /// <summary>
        /// Nullable here, but MedicamentId is a non-nullable Guid in
        /// LayerCommercialTreatmentResponseData.
        /// </summary>
        public Guid? MedicamentId { get; set; }
        public string DeliverySlipNo { get; set; }
        /// <summary>
        /// Read only together with DosageUnit.
        /// </summary>
        public decimal? Dosage { get; set; }
        public DosageUnit? DosageUnit { get; set; }
        /// <summary>
        /// TreatmentDays and WaitingTime are optional ints here, while the response type declares
        /// both as non-nullable int.
        /// </summary>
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
