/*
 * Response data for a vaccine; it mirrors the request fields with non-nullable Id and FarmId and
 * adds ChargeNumber, which the request form does not carry.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Vaccine.V1;

namespace MILEZO.MOB.Api.Masterdata.Vaccines
{
    public class VaccineResponseData : BaseResponseDto, IVaccineResponseData
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public decimal? Dosage { get; set; }
        public DosageUnit? DosageUnit { get; set; }
        public int? WaitingTime { get; set; }
        public int? TreatmentDays { get; set; }
        public string ChargeNumber { get; set; }

        /// <summary>
        /// The explicit interface members forward to the inherited BaseResponseDto properties, so a
        /// value written through the interface or the class lands in the same storage.
        /// </summary>
        bool IVaccineResponseData.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
        long IBaseResponseData.Ctime { get => base.Ctime; set => base.Ctime = value; }
        long IBaseResponseData.Mtime { get => base.Mtime; set => base.Mtime = value; }
        Guid IBaseResponseData.Cby { get => base.Cby; set => base.Cby = value; }
        Guid IBaseResponseData.Mby { get => base.Mby; set => base.Mby = value; }
    }
}
