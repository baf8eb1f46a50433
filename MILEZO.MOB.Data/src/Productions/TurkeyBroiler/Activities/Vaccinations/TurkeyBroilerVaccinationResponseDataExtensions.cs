/*
 * Turns a turkey-broiler vaccination received from the API into the local model, the reverse of
 * ToApiModel. Guids become strings, and the DosageUnit and RouteType enums become nullable
 * integers.
 */
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Vaccinations
{
    public static class TurkeyBroilerVaccinationResponseDataExtensions
    {
        public static TurkeyBroilerVaccination ToModel(this TurkeyBroilerVaccinationResponseData responseData)
        {
            var turkeyBroilerVaccination = new TurkeyBroilerVaccination();
            // This runs before the explicit assignments below, so those assignments overwrite any
            // field the helper also sets.
            DataParsingHelper.ParseCommonApiModel(turkeyBroilerVaccination, responseData);

            turkeyBroilerVaccination.Id = responseData.Id.ToString();
            // LocationId and FarmId are converted with ToString, while the optional vaccine,
            // veterinarian and person ids go through NullableGuidToString.
            turkeyBroilerVaccination.LocationId = responseData.LocationId.ToString();
            turkeyBroilerVaccination.FarmId = responseData.FarmId.ToString();
            turkeyBroilerVaccination.ActivityTick = responseData.ActivityTick;
            turkeyBroilerVaccination.VaccineId = DataParsingHelper.NullableGuidToString(responseData.VaccineId);
            turkeyBroilerVaccination.DeliverySlipNo = responseData.DeliverySlipNo;
            turkeyBroilerVaccination.Dosage = responseData.Dosage;
            // Stores the enum's numeric value, and ToApiModel casts the same number back, so the
            // value survives a round trip unchanged.
            turkeyBroilerVaccination.DosageUnit = (int?)responseData.DosageUnit;
            turkeyBroilerVaccination.TreatmentDays = responseData.TreatmentDays;
            turkeyBroilerVaccination.WaitingTime = responseData.WaitingTime;
            turkeyBroilerVaccination.Description = responseData.Description;
            turkeyBroilerVaccination.DocumentNo = responseData.DocumentNo;
            turkeyBroilerVaccination.RouteType = (int?)responseData.RouteType;
            turkeyBroilerVaccination.VeterinarianId = DataParsingHelper.NullableGuidToString(responseData.VeterinarianId);
            turkeyBroilerVaccination.ChargeNumber = responseData.ChargeNumber;
            turkeyBroilerVaccination.ApplyingPersonId = DataParsingHelper.NullableGuidToString(responseData.ApplyingPersonId);

            return turkeyBroilerVaccination;
        }
    }
}
