/*
 * Maps server response data for a broiler vaccination to the local model.
 * ChickenBroilerVaccinationApiManager.ToModel calls it, and GetUpdatedData passes that method to
 * GetUpdatedDataAction.
 */
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Core.Enums;

using MOB.Common;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Vaccinations
{
  /// <summary>
  /// Mapping extensions for chicken vaccinations
  /// </summary>
  public static class ChickenBroilerVaccinationResponseDataExtensions
  {
    /// <summary>
    /// Maps the response data to a model object
    /// </summary>
    /// <param name="responseData">Respinse data</param>
    /// <returns>Mapped <see cref="ChickenBroilerVaccination"/></returns>
    public static ChickenBroilerVaccination ToModel(this ChickenBroilerVaccinationResponseData responseData)
    {
      ChickenBroilerVaccination model = new ChickenBroilerVaccination();

      // The shared fields are filled first, so any value the helper writes to Id or FarmId is
      // replaced by the explicit assignments that follow.
      DataParsingHelper.ParseCommonApiModel(model, responseData);

      // Id, LocationId and FarmId use plain ToString. The vaccine, veterinarian and applying
      // person ids go through NullableGuidToString.
      model.Id = responseData.Id.ToString();
      model.LocationId = responseData.LocationId.ToString();
      model.FarmId = responseData.FarmId.ToString();

      model.ActivityTick = responseData.ActivityTick;
      model.VaccineId = DataParsingHelper.NullableGuidToString(responseData.VaccineId);
      model.DeliverySlipNo = responseData.DeliverySlipNo;
      model.Dosage = responseData.Dosage;
      // DosageUnit is cast to a plain int, while RouteType keeps its nullability as int?. Both are
      // stored as numeric enum values, the reverse of the casts in ToApiModel.
      model.DosageUnit = (int)responseData.DosageUnit;
      model.TreatmentDays = responseData.TreatmentDays;
      model.WaitingTime = responseData.WaitingTime;
      model.Description = responseData.Description;
      model.DocumentNo = responseData.DocumentNo;
      model.RouteType = (int?)responseData.RouteType;
      model.VeterinarianId = DataParsingHelper.NullableGuidToString(responseData.VeterinarianId);
      model.ChargeNumber = responseData.ChargeNumber;
      model.ApplyingPersonId = DataParsingHelper.NullableGuidToString(responseData.ApplyingPersonId);

      return model;
    }
  }
}
