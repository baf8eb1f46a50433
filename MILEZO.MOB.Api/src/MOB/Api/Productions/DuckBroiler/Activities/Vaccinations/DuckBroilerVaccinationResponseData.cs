/*
 * Duck vaccination record as read back from the service, over BaseResponseDto and
 * IVaccinationResponseDto; its fields match the treatment record, except that VaccineId takes the
 * place of MedicamentId. Explicit interface accessors for deletion and audit data forward to the
 * inherited base properties. VaccineId, Dosage, DosageUnit, TreatmentDays, WaitingTime and
 * ActivityTick are non-nullable, so unset values read as their type's default (Guid.Empty, 0),
 * while RouteType and the applying-person and veterinarian ids stay nullable.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V1.Vaccination;
using MILEZO.Shared.Production.Vaccination;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Vaccinations
{
    /// <summary>
    /// 
    /// </summary>
    public class DuckBroilerVaccinationResponseData : BaseResponseDto, IVaccinationResponseDto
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
        bool IVaccinationResponseDto.IsDeleted
        {
            // Only an IVaccinationResponseDto reference sees this property; both accessors go to
            // the base flag, so class and interface views share one value.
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
                // A narrowing cast turns the base creation time into the interface's long; the
                // setter relies on long converting implicitly to the base type.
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
                // Modification time is read and written the same way as Ctime.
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
                // Creator id passes through without conversion.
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
                // Modifier id passes through without conversion.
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
        public Guid VaccineId { get; set; }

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
