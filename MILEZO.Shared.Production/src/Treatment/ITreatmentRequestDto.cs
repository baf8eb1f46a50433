/*
 * Request contract for a treatment with a medicament. It holds dosage with a DosageUnit, treatment
 * days, waiting time, route, applying person, veterinarian and document, slip and charge numbers.
 * Every value-typed member is nullable, so none is contractually required.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Production.Treatment
{
    public interface ITreatmentRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        long? ActivityTick { get; set; }

        Guid? MedicamentId { get; set; }

        string DeliverySlipNo { get; set; }

        decimal? Dosage { get; set; }

        DosageUnit? DosageUnit { get; set; }

        int? TreatmentDays { get; set; }

        int? WaitingTime { get; set; }

        string Description { get; set; }

        string DocumentNo { get; set; }

        RouteType? RouteType { get; set; }

        Guid? ApplyingPersonId { get; set; }

        Guid? VeterinarianId { get; set; }

        string ChargeNumber { get; set; }
    }
}
