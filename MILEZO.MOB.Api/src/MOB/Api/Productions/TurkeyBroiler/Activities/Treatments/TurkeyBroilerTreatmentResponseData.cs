/*
 * Holds one turkey treatment record as the server returns it: the medicament given at a location
 * and tick, its dosage and unit, treatment days, waiting time, documents and the people involved.
 */
using System;
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.Treatment;
using MILEZO.Shared.Production.Treatment;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Treatments
{
    public class TurkeyBroilerTreatmentResponseData : BaseResponseDto, ITreatmentResponseDto
    {
        public Guid Id { get; set; }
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
        /// RouteType and the two person ids are the only nullable value fields here, so a record
        /// may come back without them while the other value-type fields always hold some value.
        /// </summary>
        public RouteType? RouteType { get; set; }
        public Guid? ApplyingPersonId { get; set; }
        public Guid? VeterinarianId { get; set; }       
        public string ChargeNumber { get; set; }

        /// <summary>
        /// These explicit members forward to BaseResponseDto, so the flags seen through
        /// ITreatmentResponseDto and IBaseResponseData are the inherited ones.
        /// </summary>
        bool ITreatmentResponseDto.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
        long IBaseResponseData.Ctime { get => base.Ctime; set => base.Ctime = value; }
        long IBaseResponseData.Mtime { get => base.Mtime; set => base.Mtime = value; }
        Guid IBaseResponseData.Cby { get => base.Cby; set => base.Cby = value; }
        Guid IBaseResponseData.Mby { get => base.Mby; set => base.Mby = value; }
    }
}
