/*
 * Converts duck broiler vaccination records between the API response and request DTOs and the
 * local DuckBroilerVaccination model. The local model keeps ids as strings and enums as int?
 * codes, while the request DTO uses Guid and enum types. Each direction therefore parses or casts
 * those fields and copies the rest unchanged.
 */
namespace MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Vaccinations
{
    using System;
    using MILEZO.MOB.Api.Productions.DuckBroiler.Activities.Vaccinations;
    using MILEZO.MOB.Data.Helper;

    public static class DuckBroilerVaccinationResponseDataExtensions
    {
        /// <summary>
        /// DTO 轉換 model
        /// </summary>
        /// <param name="responseData"></param>
        /// <returns></returns>
        public static DuckBroilerVaccination ToModel(this DuckBroilerVaccinationResponseData responseData)
        {
            var model = new DuckBroilerVaccination();

            // The shared helper runs first, so the Id, LocationId and FarmId assignments after it
            // overwrite anything it set for those fields.
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            model.Id = responseData.Id.ToString();
            model.LocationId = responseData.LocationId.ToString();
            model.FarmId = responseData.FarmId.ToString();

            model.ActivityTick = responseData.ActivityTick;

            // Optional references such as VaccineId, VeterinarianId and ApplyingPersonId go
            // through NullableGuidToString. Id, LocationId and FarmId instead use ToString
            // directly.
            model.VaccineId = DataParsingHelper.NullableGuidToString(responseData.VaccineId);

            model.DeliverySlipNo = responseData.DeliverySlipNo;

            model.Dosage = responseData.Dosage;

            // The enum value is stored as its int code; RouteType below is handled the same way.
            model.DosageUnit = (int?)responseData.DosageUnit;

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

    public static class DuckBroilerVaccinationRequestDataExtensions
    {
        /// <summary>
        /// model 轉換 DTO
        /// </summary>
        /// <param name="requestData"></param>
        /// <returns></returns>
        public static DuckBroilerVaccinationRequestData ToApiModel(this DuckBroilerVaccination requestData)
        {
            // Guid.Parse throws if the model's Id is null or not a valid GUID, so a model must
            // hold a GUID string id before it can be sent. The other ids go through
            // StringToNullableGuid. A null DosageUnit or RouteType stays null rather than being
            // cast. CreatedTime and ModifiedTime fill Ctime and Mtime.
            var model = new DuckBroilerVaccinationRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),

                ActivityTick = requestData.ActivityTick,
                VaccineId = DataParsingHelper.StringToNullableGuid(requestData.VaccineId),
                DeliverySlipNo = requestData.DeliverySlipNo,
                Dosage = requestData.Dosage,

                DosageUnit = requestData.DosageUnit == null ? null : (Shared.Core.Enums.DosageUnit?)requestData.DosageUnit,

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

            return model;
        }
    }
}
