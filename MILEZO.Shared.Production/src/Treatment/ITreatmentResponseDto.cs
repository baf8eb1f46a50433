/*
 * Response contract for a treatment. MedicamentId, Dosage, DosageUnit, TreatmentDays, WaitingTime
 * and ActivityTick become non-nullable. RouteType, ApplyingPersonId and VeterinarianId stay
 * nullable as in the request. It matches the vaccination response except for MedicamentId in place
 * of VaccineId.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Production.Treatment
{
    public interface ITreatmentResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }

        Guid FarmId { get; set; }

        Guid LocationId{ get; set; }

        long ActivityTick{ get; set; }

        Guid MedicamentId { get; set; }

        string DeliverySlipNo { get; set; }

        decimal Dosage { get; set; }

        DosageUnit DosageUnit { get; set; }

        int TreatmentDays{ get; set; }

        int WaitingTime{ get; set; }

        string Description { get; set; }

        bool IsDeleted { get; set; }

        string DocumentNo { get; set; }

        RouteType? RouteType { get; set; }

        Guid? ApplyingPersonId { get; set; }

        Guid? VeterinarianId { get; set; }

        string ChargeNumber { get; set; }
    }
}
