/*
 * Server record of a farm's medicament, also readable through IMedicamentResponseData.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Medicament.V1;

namespace MILEZO.MOB.Api.Masterdata.Medicaments
{
    /// <summary>
    /// Dosage and the day counts stay nullable, because a medicament may have none defined.
    /// </summary>
    public class MedicamentResponseData : BaseResponseDto, IMedicamentResponseData
    {
        /// <summary>
        /// Id and FarmId are not nullable here, unlike in the request.
        /// </summary>
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public decimal? Dosage { get; set; }
        public DosageUnit? DosageUnit { get; set; }
        public int? WaitingTime { get; set; }
        public int? TreatmentDays { get; set; }

        /// <summary>
        /// These explicit interface members forward to the inherited BaseResponseDto properties, so
        /// IsDeleted, Ctime, Mtime, Cby and Mby hold one value whether read through the interface
        /// or the class.
        /// </summary>
        bool IMedicamentResponseData.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
        long IBaseResponseData.Ctime { get => base.Ctime; set => base.Ctime = value; }
        long IBaseResponseData.Mtime { get => base.Mtime; set => base.Mtime = value; }
        Guid IBaseResponseData.Cby { get => base.Cby; set => base.Cby = value; }
        Guid IBaseResponseData.Mby { get => base.Mby; set => base.Mby = value; }
    }
}
