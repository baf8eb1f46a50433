/*
 * Turns a vaccination received from the server into the local model so it can be stored on the
 * device. GUIDs become strings and enum values become their numbers.
 */
using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.Vaccinations;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Vaccinations
{
    public static class LayerCommercialVaccinationResponseDataExtensions
    {
        public static LayerCommercialVaccination ToModel(this LayerCommercialVaccinationResponseData responseData)
        {
            LayerCommercialVaccination model = new LayerCommercialVaccination();
            // Common fields are copied first. Id and FarmId are then assigned explicitly, so these
            // later values are the ones kept.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            model.LocationId = responseData.LocationId.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.ActivityTick = responseData.ActivityTick;
            model.VaccineId = DataParsingHelper.NullableGuidToString(responseData.VaccineId);
            model.DeliverySlipNo = responseData.DeliverySlipNo;
            model.Dosage = responseData.Dosage;
            // Casting the enum keeps its underlying number, which ToApiModel casts back to the
            // same enum. A dosage unit therefore survives a round trip unchanged.
            model.DosageUnit = (int?)responseData.DosageUnit;
            model.TreatmentDays = responseData.TreatmentDays;
            model.WaitingTime = responseData.WaitingTime;
            model.Description = responseData.Description;
            model.DocumentNo = responseData.DocumentNo;
            model.RouteType = (int?)(responseData.RouteType ?? null);
            model.VeterinarianId = responseData.VeterinarianId.NullableGuidToString();
            model.ChargeNumber = responseData.ChargeNumber;
            model.ApplyingPersonId = responseData.ApplyingPersonId.NullableGuidToString();

            return model;
        }
    }
}
