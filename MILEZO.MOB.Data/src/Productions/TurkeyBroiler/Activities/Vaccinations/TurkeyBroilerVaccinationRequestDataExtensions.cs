/*
 * Builds the outgoing API request for a turkey-broiler vaccination, turning string ids into Guids
 * and the stored integers back into the shared DosageUnit and RouteType enums.
 */
using System;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Activities.Vaccinations;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.Vaccinations
{
    public static class TurkeyBroilerVaccinationRequestDataExtensions
    {
        public static TurkeyBroilerVaccinationRequestData ToApiModel(this TurkeyBroilerVaccination requestData)
        {
            return new TurkeyBroilerVaccinationRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                ActivityTick = requestData.ActivityTick,
                VaccineId = DataParsingHelper.StringToNullableGuid(requestData.VaccineId),
                DeliverySlipNo = requestData.DeliverySlipNo,
                Dosage = requestData.Dosage,
                DosageUnit = (MILEZO.Shared.Core.Enums.DosageUnit?)requestData.DosageUnit,
                TreatmentDays = requestData.TreatmentDays,
                WaitingTime = requestData.WaitingTime,
                Description = requestData.Description,
                DocumentNo = requestData.DocumentNo,
                RouteType = (MILEZO.Shared.Core.Enums.RouteType?)requestData.RouteType,
                VeterinarianId = DataParsingHelper.StringToNullableGuid(requestData.VeterinarianId),
                ChargeNumber = requestData.ChargeNumber,
                ApplyingPersonId = DataParsingHelper.StringToNullableGuid(requestData.ApplyingPersonId),
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
        }
    }
}
