/*
 * Duck treatment record as read back from the service, over BaseResponseDto and
 * ITreatmentResponseDto. The interfaces' deletion and audit members are implemented explicitly and
 * forward to the inherited base properties, so this class stores no copy of them. MedicamentId,
 * Dosage, DosageUnit, TreatmentDays, WaitingTime and ActivityTick are non-nullable though optional
 * in the request type, so unset values read as their type's default (Guid.Empty, 0); RouteType and
 * the applying-person and veterinarian ids stay nullable.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V1.Treatment;
using MILEZO.Shared.Production.Treatment;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Treatments
{
    /// <summary>
    /// 
    /// </summary>
    public class DuckBroilerTreatmentResponseData : BaseResponseDto, ITreatmentResponseDto
    {
        /// <summary>
        /// 
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid FarmId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid LocationId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        bool ITreatmentResponseDto.IsDeleted
        {
            // Exposed only via ITreatmentResponseDto; the getter and setter both act on the base
            // flag rather than on a field of this class.
            get
            {
                return base.IsDeleted;
            }
            set
            {
                base.IsDeleted = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        long IBaseResponseData.Ctime
        {
            get
            {
                // The explicit cast narrows the base creation time to the long the interface
                // declares; assigning back needs no cast since long converts implicitly.
                return (long)base.Ctime;
            }
            set
            {
                base.Ctime = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        long IBaseResponseData.Mtime
        {
            get
            {
                // Modification time uses the same narrowing read and implicit write as Ctime.
                return (long)base.Mtime;
            }
            set
            {
                base.Mtime = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        Guid IBaseResponseData.Cby
        {
            get
            {
                // Creator id forwards unchanged in both directions.
                return base.Cby;
            }
            set
            {
                base.Cby = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        Guid IBaseResponseData.Mby
        {
            get
            {
                // Modifier id forwards unchanged, like Cby.
                return base.Mby;
            }
            set
            {
                base.Mby = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public long ActivityTick { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid MedicamentId { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string DeliverySlipNo { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public decimal Dosage { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public DosageUnit DosageUnit { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int TreatmentDays { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public int WaitingTime { get; set; }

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
