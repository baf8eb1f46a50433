/*
 * Holds one turkey vaccination record as the server returns it; its fields match the treatment
 * response one for one, with VaccineId in place of MedicamentId, plus audit values from
 * BaseResponseDto.
 */
using System;
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.Vaccination;
using MILEZO.Shared.Production.Vaccination;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Vaccinations
{
    public class TurkeyBroilerVaccinationResponseData : BaseResponseDto, IVaccinationResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public long ActivityTick { get; set; }

        public Guid VaccineId { get; set; }
        public string DeliverySlipNo { get; set; }
        /// <summary>
        /// Dosage is a decimal, so fractional doses keep exact decimal digits rather than binary
        /// rounding; DosageUnit tells how to read the number.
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

        /// <summary>
        /// These explicit members forward to BaseResponseDto, so reading or writing them through
        /// IVaccinationResponseDto or IBaseResponseData touches the inherited values.
        /// </summary>
        bool IVaccinationResponseDto.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
        long IBaseResponseData.Ctime { get => base.Ctime; set => base.Ctime = value; }
        long IBaseResponseData.Mtime { get => base.Mtime; set => base.Mtime = value; }
        Guid IBaseResponseData.Cby { get => base.Cby; set => base.Cby = value; }
        Guid IBaseResponseData.Mby { get => base.Mby; set => base.Mby = value; }
    }
}
