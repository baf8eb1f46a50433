/*
 * Medicament response. Id and FarmId become non-nullable and IsDeleted is added, but Dosage,
 * DosageUnit, WaitingTime and TreatmentDays stay nullable, so they may still be absent.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.Main.Medicament.V1
{
    public interface IMedicamentResponseData : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }        
        string Name { get; set; }
        string Description { get; set; }
        decimal? Dosage { get; set; }
        DosageUnit? DosageUnit { get; set; }
        int? WaitingTime { get; set; }
        int? TreatmentDays { get; set; }
        bool IsDeleted { get; set; }
    }
}
