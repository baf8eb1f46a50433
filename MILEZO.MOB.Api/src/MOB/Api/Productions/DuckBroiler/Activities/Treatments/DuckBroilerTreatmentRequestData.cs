using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V1.Treatment;
using MILEZO.Shared.Production.Treatment;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Treatments
{
    /// <summary>
    /// 
    /// </summary>
    public class DuckBroilerTreatmentRequestData : BaseSyncRequestData, ITreatmentRequestDto
    {
        /// <summary>
        /// 
        /// </summary>
        public Guid? Id { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid? LocationId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public long? ActivityTick { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid? MedicamentId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string DeliverySlipNo { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public decimal? Dosage { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DosageUnit? DosageUnit { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? TreatmentDays { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int? WaitingTime { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string DocumentNo { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public RouteType? RouteType { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid? ApplyingPersonId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid? VeterinarianId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string ChargeNumber { get; set; }
    }
}
