/*
 * Holds a treatment record as returned by the server, mirroring the request fields plus FarmId.
 * Identifiers, tick, dosage and day counts are non-nullable here, while route, the two person ids
 * and the charge number stay optional.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.Treatment;
using MILEZO.Shared.Production.Treatment;
using System;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Activities.Treatments
{
    /// <summary>
    /// Server treatment record; unset numeric fields come back as 0, not null.
    /// </summary>
    public class LayerCommercialTreatmentResponseData : BaseResponseDto, ITreatmentResponseDto
    {
        public Guid Id { get; set; }
        /// <summary>
        /// FarmId exists only on the response, because the treatment request type declares no farm
        /// field.
        /// </summary>
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public long ActivityTick { get; set; }
        public Guid MedicamentId { get; set; }
        public string DeliverySlipNo { get; set; }
        public decimal Dosage { get; set; }
        public DosageUnit DosageUnit { get; set; }
        public int TreatmentDays { get; set; }
        public int WaitingTime { get; set; }
        public string Description { get; set; }
        public string DocumentNo { get; set; }
        /// <summary>
        /// These optional fields remain nullable on the response.
        /// </summary>
        public RouteType? RouteType { get; set; }
        public Guid? ApplyingPersonId { get; set; }
        public Guid? VeterinarianId { get; set; }
        public string ChargeNumber { get; set; }
    }
}
