/*
 * Builds the request body sent to the server for a local vaccination. String ids are turned back
 * into GUIDs, and stored numbers are turned back into the shared enum types.
 */
using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.Vaccinations;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Vaccinations
{
    public static class LayerCommercialVaccinationRequestDataExtensions
    {
        /// <summary>
        /// Guid.Parse throws when Id is null or not a GUID, so a vaccination needs a valid id
        /// before it can be sent. The other ids go through the nullable helper instead.
        /// </summary>
        public static LayerCommercialVaccinationRequestData ToApiModel(this LayerCommercialVaccination requestData)
        {
            // The enum casts do not check the number: a stored DosageUnit of 7 becomes enum value
            // 7 even if no member has it. CreatedTime and ModifiedTime are sent as Ctime and
            // Mtime.
            var apiModel = new LayerCommercialVaccinationRequestData
            {
                Id = System.Guid.Parse(requestData.Id),
                LocationId = requestData.LocationId.StringToNullableGuid(),
                ActivityTick = requestData.ActivityTick,
                VaccineId = requestData.VaccineId.StringToNullableGuid(),
                DeliverySlipNo = requestData.DeliverySlipNo,
                Dosage = requestData.Dosage,
                DosageUnit = (MILEZO.Shared.Core.Enums.DosageUnit?)requestData.DosageUnit,
                TreatmentDays = requestData.TreatmentDays,
                WaitingTime = requestData.WaitingTime,
                Description = requestData.Description,
                DocumentNo = requestData.DocumentNo,
                RouteType = (MILEZO.Shared.Core.Enums.RouteType?)requestData.RouteType,
                VeterinarianId = requestData.VeterinarianId.StringToNullableGuid(),
                ChargeNumber = requestData.ChargeNumber,
                ApplyingPersonId = requestData.ApplyingPersonId.StringToNullableGuid(),
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
            return apiModel;
        }
    }
}
