/*
 * Builds a local broiler treatment from an API response. The enums are stored as ints, and the
 * optional GUIDs go through NullableGuidToString.
 */
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Treatments;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Treatments
{
	public static class ChickenBroilerTreatmentResponseDataExtensions
	{
		public static ChickenBroilerTreatment ToModel(this ChickenBroilerTreatmentResponseData responseData)
		{
			ChickenBroilerTreatment mobData = new ChickenBroilerTreatment();

			// parse parent class
			DataParsingHelper.ParseCommonApiModel(mobData, responseData);

			// ParseCommonApiModel ran first, so these assignments replace any field it also set,
			// such as Id or FarmId.
			mobData.Id = responseData.Id.ToString();
			mobData.LocationId = responseData.LocationId.ToString();
			mobData.FarmId = responseData.FarmId.ToString();
			mobData.ActivityTick = responseData.ActivityTick;
			mobData.MedicamentId = DataParsingHelper.NullableGuidToString(responseData.MedicamentId);
			mobData.DeliverySlipNo = responseData.DeliverySlipNo;
			mobData.Dosage = responseData.Dosage;
			// DosageUnit is cast straight to int, while RouteType below keeps a null as null.
			mobData.DosageUnit = (int)responseData.DosageUnit;
			mobData.TreatmentDays = responseData.TreatmentDays;
			mobData.WaitingTime = responseData.WaitingTime;
			mobData.Description = responseData.Description;
			mobData.DocumentNo = responseData.DocumentNo;
			// A null RouteType stays null; any other value is stored as the enum's int value.
			mobData.RouteType = responseData.RouteType == null ? (int?)null : (int?)responseData.RouteType;
			mobData.VeterinarianId = DataParsingHelper.NullableGuidToString(responseData.VeterinarianId);
			mobData.ChargeNumber = responseData.ChargeNumber;
			mobData.ApplyingPersonId = DataParsingHelper.NullableGuidToString(responseData.ApplyingPersonId);

			return mobData;
		}
	}
}
