/*
 * Turns a local layer treatment into the request object for upload. Enum values stored locally as
 * integers are cast back to nullable DosageUnit and RouteType, and string references are parsed
 * into Guids. The dosage, document and charge fields, plus the created and modified times, are
 * copied as they are.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveOuts;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Core.Enums;
using MOB.Common;
using System;


namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Treatments
{
    /// <summary>
    /// Mirrors LayerCommercialTreatmentResponseDataExtensions.ToModel, which turns these enums into
    /// ints and Guids into strings. A field added to one mapping needs the matching change in the
    /// other. The enum casts are not range-checked in C#: a stored DosageUnit of 7 is sent as
    /// (DosageUnit?)7 even if the enum defines no 7.
    /// </summary>
    public static class LayerCommercialTreatmentRequestDataExtensions
    {
        /// <summary>
        /// Builds the upload payload from a local treatment. Id must be a parseable Guid string, or
        /// Guid.Parse throws and nothing is sent.
        /// </summary>
        public static MILEZO.MOB.Api.Productions.LayerCommercial.Activities.Treatments.LayerCommercialTreatmentRequestData ToApiModel(this LayerCommercialTreatment requestData)
        {
            // FarmId is not sent in this payload. Reference ids go through StringToNullableGuid so
            // unset references stay null.
            return new MILEZO.MOB.Api.Productions.LayerCommercial.Activities.Treatments.LayerCommercialTreatmentRequestData
            {
                Id = Guid.Parse(requestData.Id),

                LocationId = requestData.LocationId.StringToNullableGuid(),
                ActivityTick = requestData.ActivityTick,
                MedicamentId = requestData.MedicamentId.StringToNullableGuid(),
                DeliverySlipNo = requestData.DeliverySlipNo,
                Dosage = requestData.Dosage,
                DosageUnit = (DosageUnit?)requestData.DosageUnit,
                TreatmentDays = requestData.TreatmentDays,
                WaitingTime = requestData.WaitingTime,
                Description = requestData.Description,
                DocumentNo = requestData.DocumentNo,
                RouteType = (RouteType?)requestData.RouteType,
                VeterinarianId = requestData.VeterinarianId.StringToNullableGuid(),
                ChargeNumber = requestData.ChargeNumber,
                ApplyingPersonId = requestData.ApplyingPersonId.StringToNullableGuid(),

                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
        }
    }
}
