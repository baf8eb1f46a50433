/*
 * Medicament request. Dosage and its DosageUnit enum are separate nullable fields, and WaitingTime
 * and TreatmentDays are nullable ints, as every other field is nullable too.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.Main.Medicament.V1
{
    public interface IMedicamentRequestData : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? FarmId { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        decimal? Dosage { get; set; }
        DosageUnit? DosageUnit { get; set; }
        int? WaitingTime { get; set; }
        int? TreatmentDays { get; set; }
    }
}
