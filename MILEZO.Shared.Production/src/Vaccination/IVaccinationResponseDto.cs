/*
 * Response contract for a vaccination. VaccineId, Dosage, DosageUnit, TreatmentDays, WaitingTime
 * and ActivityTick become non-nullable, while RouteType, ApplyingPersonId and VeterinarianId stay
 * nullable as in the request.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Production.Vaccination
{
	public interface IVaccinationResponseDto : IBaseResponseData
	{
		Guid Id { get; set; }

		Guid FarmId { get; set; }

		Guid LocationId{ get; set; }

		long ActivityTick{ get; set; }

		Guid VaccineId { get; set; }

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
