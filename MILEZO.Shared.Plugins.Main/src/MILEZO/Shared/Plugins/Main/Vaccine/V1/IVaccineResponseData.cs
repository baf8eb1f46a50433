/*
 * Response shape for a vaccine; Id and FarmId are non-nullable, while dosage, unit, waiting time
 * and treatment days stay nullable, and IsDeleted flags removal.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.Main.Vaccine.V1
{
    public interface IVaccineResponseData : IBaseResponseData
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
