/*
 * Maps a local ChickenBroilerVaccination to the request data sent to the server;
 * ChickenBroilerVaccinationApiManager.ToApiModel calls it. String ids become GUIDs, and stored int
 * codes become the shared enum types.
 */
using MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Core.Enums;


namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.Vaccinations
{
  /// <summary>
  /// Mapping extensions for broiler vaccinations
  /// </summary>
  public static class ChickenBroilerVaccinationRequestDataExtensions
  {
    /// <summary>
    /// Maps the model object to request data
    /// </summary>
    /// <param name="requestData">Model to map</param>
    /// <returns>Mapped <see cref="ChickenBroilerVaccinationRequestData"/></returns>
    public static ChickenBroilerVaccinationRequestData ToApiModel(this ChickenBroilerVaccination requestData)
    {
      // Id goes through Guid.Parse, so it must hold a valid GUID string or this throws; the other
      // ids go through StringToNullableGuid instead. The casts to DosageUnit and RouteType do no
      // range check, so a stored 7 is sent as enum value 7 whether or not that value is defined.
      // CreatedTime and ModifiedTime are sent as Ctime and Mtime.
      ChickenBroilerVaccinationRequestData apiModel = new ChickenBroilerVaccinationRequestData()
      {
        Id = System.Guid.Parse(requestData.Id),
        LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
        ActivityTick = requestData.ActivityTick,
        VaccineId = DataParsingHelper.StringToNullableGuid(requestData.VaccineId),
        DeliverySlipNo = requestData.DeliverySlipNo,
        Dosage = requestData.Dosage,
        DosageUnit = (DosageUnit?)requestData.DosageUnit,
        TreatmentDays = requestData.TreatmentDays,
        WaitingTime = requestData.WaitingTime,
        Description = requestData.Description,
        DocumentNo = requestData.DocumentNo,
        RouteType = (RouteType?)requestData.RouteType,
        VeterinarianId = DataParsingHelper.StringToNullableGuid(requestData.VeterinarianId),
        ChargeNumber = requestData.ChargeNumber,
        ApplyingPersonId = DataParsingHelper.StringToNullableGuid(requestData.ApplyingPersonId),
        Ctime = requestData.CreatedTime,
        Mtime = requestData.ModifiedTime
      };

      return apiModel;
    }
  }
}
