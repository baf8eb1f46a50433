/*
 * Request contract for a vaccine with dosage, dosage unit, waiting time and treatment days; every
 * member is nullable, so any may be left unset.
 */
using MILEZO.Shared.Core.Data;
 using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.Main.Vaccine.V1
{
    public interface IVaccineRequestData : IBaseSyncRequestData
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
