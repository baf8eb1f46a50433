/*
 * Builds the API request for a local duck broiler treatment. The Id is parsed strictly, while
 * optional reference ids go through the nullable Guid helper; these include medicament,
 * veterinarian and applying person. The stored ints for dosage unit and route type become shared
 * enums.
 */
using System;
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Treatments
{
	public static class DuckBroilerTreatmentRequestDataExtensions
	{
		public static DuckBroilerTreatmentRequestData ToApiModel(this DuckBroilerTreatment requestData)
		{
			DuckBroilerTreatmentRequestData responseData = new DuckBroilerTreatmentRequestData()
															{
																Id = Guid.Parse(requestData.Id),
																LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
																ActivityTick = requestData.ActivityTick,
																MedicamentId = DataParsingHelper.StringToNullableGuid(requestData.MedicamentId),
																DeliverySlipNo = requestData.DeliverySlipNo,
																Dosage = requestData.Dosage,
																DosageUnit = requestData.DosageUnit == null? null: (Shared.Core.Enums.DosageUnit?)requestData.DosageUnit,
																TreatmentDays = requestData.TreatmentDays,
																WaitingTime = requestData.WaitingTime,
																Description = requestData.Description,
																DocumentNo = requestData.DocumentNo,
																RouteType = requestData.RouteType == null ? null : (Shared.Core.Enums.RouteType?)requestData.RouteType,
																VeterinarianId = DataParsingHelper.StringToNullableGuid(requestData.VeterinarianId),
																ChargeNumber = requestData.ChargeNumber,
																ApplyingPersonId = DataParsingHelper.StringToNullableGuid(requestData.ApplyingPersonId),
																Ctime = requestData.CreatedTime,
																Mtime = requestData.ModifiedTime
															};
			return responseData;
		}
	}
}
