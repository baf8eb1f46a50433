/*
 * Sync payload for a medicament, implementing IMedicamentRequestData; every key and value is
 * nullable so a request can leave any of them unset.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Medicament.V1;
using System;

namespace MILEZO.MOB.Api.Masterdata.Medicaments
{
    public class MedicamentRequestData : BaseSyncRequestData, IMedicamentRequestData
    {
        public Guid? Id { get; set; }
        public Guid? FarmId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Dosage is read together with DosageUnit; the response keeps both nullable as well.
        /// </summary>
        public decimal? Dosage { get; set; }
        public DosageUnit? DosageUnit { get; set; }
        public int? WaitingTime { get; set; }
        public int? TreatmentDays { get; set; }
    }
}
