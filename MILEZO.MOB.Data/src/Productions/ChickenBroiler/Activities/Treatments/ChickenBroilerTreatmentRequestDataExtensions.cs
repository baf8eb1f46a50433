/*
 * Turns a local broiler treatment into the request object sent to the API. The stored int codes
 * are converted back to the DosageUnit and RouteType enums. Id must be a valid GUID string because
 * Guid.Parse throws otherwise.
 */
using System;
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Treatments
{
	public static class ChickenBroilerTreatmentRequestDataExtensions
	{
		public static ChickenBroilerTreatmentRequestData ToApiModel(this ChickenBroilerTreatment requestData)
		{
			// For DosageUnit and RouteType a null stays null, and any other int is cast to the
			// enum whether or not it names a defined member. A stored DosageUnit of 2 is sent as
			// (DosageUnit?)2.
			var data = new ChickenBroilerTreatmentRequestData
			{
				Id = Guid.Parse(requestData.Id),
				LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
				ActivityTick = requestData.ActivityTick,
				MedicamentId = DataParsingHelper.StringToNullableGuid(requestData.MedicamentId),
				DeliverySlipNo = requestData.DeliverySlipNo,
				Dosage = requestData.Dosage,
				DosageUnit = requestData.DosageUnit == null ? (DosageUnit?)null : (DosageUnit?)requestData.DosageUnit,
				TreatmentDays = requestData.TreatmentDays,
				WaitingTime = requestData.WaitingTime,
				Description = requestData.Description,
				DocumentNo = requestData.DocumentNo,
				RouteType = requestData.RouteType == null ? (RouteType?)null : (RouteType?)requestData.RouteType,
				VeterinarianId = DataParsingHelper.StringToNullableGuid(requestData.VeterinarianId),
				ChargeNumber = requestData.ChargeNumber,
				ApplyingPersonId = DataParsingHelper.StringToNullableGuid(requestData.ApplyingPersonId),
				Ctime = requestData.CreatedTime,
				Mtime = requestData.ModifiedTime,
			};


			return data;
		}
	}
}
