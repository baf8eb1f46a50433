/*
 * Converts a layer-commercial treatment received from the API into the local
 * LayerCommercialTreatment model, copying values one by one and turning GUIDs and enums into
 * strings and integers.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Logs;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Production;
using MOB.Common;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.Treatments
{
    public static class LayerCommercialTreatmentResponseDataExtensions
    {
        public static LayerCommercialTreatment ToModel(this MILEZO.MOB.Api.Productions.LayerCommercial.Activities.Treatments.LayerCommercialTreatmentResponseData responseData)
        {
            var model = new LayerCommercialTreatment();

            // The common parse runs before the assignments below, so any value it puts into Id,
            // LocationId, FarmId or the other properties set here is replaced by the response
            // field.
            MILEZO.MOB.Data.Helper.DataParsingHelper.ParseCommonApiModel(model, responseData);

            model.Id = responseData.Id.ToString();
            model.LocationId = responseData.LocationId.ToString();
            model.FarmId = responseData.FarmId.ToString();


            model.ActivityTick = responseData.ActivityTick;
            model.MedicamentId = MILEZO.MOB.Data.Helper.DataParsingHelper.NullableGuidToString(responseData.MedicamentId);
            model.DeliverySlipNo = responseData.DeliverySlipNo;
            model.Dosage = responseData.Dosage;
            // DosageUnit is stored as a plain int; RouteType below is cast to int?, which keeps a
            // null value if the response carries one.
            model.DosageUnit = (int)responseData.DosageUnit;
            model.TreatmentDays = responseData.TreatmentDays;
            model.WaitingTime = responseData.WaitingTime;
            model.Description = responseData.Description;
            model.DocumentNo = responseData.DocumentNo;
            model.RouteType = (int?)responseData.RouteType;
            // Veterinarian and applying person are optional GUIDs, so they go through
            // NullableGuidToString like MedicamentId above.
            model.VeterinarianId = responseData.VeterinarianId.NullableGuidToString();
            model.ChargeNumber = responseData.ChargeNumber;
            model.ApplyingPersonId = responseData.ApplyingPersonId.NullableGuidToString();

            return model;
        }
    }
}
