/*
 * Carries a broiler treatment returned by the server, with the BaseResponseDto fields and the
 * ITreatmentResponseDto shape.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Treatment;
using System;
using MILEZO.Shared.Production.Treatment;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Treatments
{
    /// <summary>
    /// Treatment from the server. RouteType, ApplyingPersonId and VeterinarianId stay nullable,
    /// while dosage fields do not.
    /// </summary>
    public class ChickenBroilerTreatmentResponseData : BaseResponseDto, ITreatmentResponseDto
    {
        public Guid Id { get; set; }

        /// <summary>
        /// FarmId appears only on the response; the request carries LocationId alone.
        /// </summary>
        public Guid FarmId { get; set; }

        public Guid LocationId { get; set; }

        public long ActivityTick { get; set; }

        public Guid MedicamentId { get; set; }

        public string DeliverySlipNo { get; set; }

        /// <summary>
        /// Unlike MedicamentResponseData, where Dosage, DosageUnit, TreatmentDays and WaitingTime
        /// are nullable, these four are plain values here, so copying them from a medicament needs
        /// a value for each.
        /// </summary>
        public decimal Dosage { get; set; }

        public DosageUnit DosageUnit { get; set; }

        public int TreatmentDays { get; set; }

        public int WaitingTime { get; set; }

        public string Description { get; set; }

        public string DocumentNo { get; set; }

        public RouteType? RouteType { get; set; }

        public Guid? ApplyingPersonId { get; set; }

        public Guid? VeterinarianId { get; set; }

        public string ChargeNumber { get; set; }
    }
}
