/*
 * Turns an API treatment response into the local model, copying dosage, treatment and document
 * fields as they are, storing ids as strings and enums as ints.
 */
using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Treatments
{
	public static class DuckBroilerTreatmentResponseDataExtensions
	{
		public static DuckBroilerTreatment ToModel(this DuckBroilerTreatmentResponseData responseData)
		{
			DuckBroilerTreatment model = new DuckBroilerTreatment();
			// Common fields are parsed first, so the explicit Id, FarmId and other assignments
			// below win over anything this helper sets.
			DataParsingHelper.ParseCommonApiModel(model, responseData);
			model.Id = responseData.Id.ToString();
			model.LocationId = responseData.LocationId.ToString();
			model.FarmId = responseData.FarmId.ToString();
			model.ActivityTick = responseData.ActivityTick;
			model.MedicamentId = DataParsingHelper.NullableGuidToString(responseData.MedicamentId);
			model.DeliverySlipNo = responseData.DeliverySlipNo;
			model.Dosage = responseData.Dosage;
			// Casting a null enum value yields null, so an unset dosage unit stays unset locally.
			model.DosageUnit = (int?) responseData.DosageUnit;
			model.TreatmentDays = responseData.TreatmentDays;
			model.WaitingTime = responseData.WaitingTime;
			model.Description = responseData.Description;
			model.DocumentNo = responseData.DocumentNo;
			model.RouteType = (int?) responseData.RouteType;
			model.VeterinarianId = DataParsingHelper.NullableGuidToString(responseData.VeterinarianId);
			model.ChargeNumber = responseData.ChargeNumber;
			model.ApplyingPersonId = DataParsingHelper.NullableGuidToString(responseData.ApplyingPersonId);
			return model;
		}
	}
}
