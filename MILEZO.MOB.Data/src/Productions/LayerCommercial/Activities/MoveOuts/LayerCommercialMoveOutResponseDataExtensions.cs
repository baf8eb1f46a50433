/*
 * Converts a layer-commercial move-out received from the API into the local LayerCommercialMoveOut
 * model. GUID identifiers become strings and the source type enum becomes its integer value, and
 * then the shared common fields are parsed.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Masterdata.Medicaments;
using MILEZO.MOB.Data.Masterdata.Veterinarians;
using MILEZO.MOB.Data.Productions.Common.Activities.MoveOuts.Properties;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Sync;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.MoveOut;
using MILEZO.Shared.Production.Treatment;
using MOB.Common;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.MoveOuts
{
    public static class LayerCommercialMoveOutResponseDataExtensions
    {
        public static LayerCommercialMoveOut ToModel(this MILEZO.MOB.Api.Productions.LayerCommercial.Activities.MoveOuts.LayerCommercialMoveOutResponseData responseData)
        {
            var model = new LayerCommercialMoveOut
            {
                Id = responseData.Id.ToString(),
                LocationId = responseData.LocationId.ToString(),
                FarmId = responseData.FarmId.ToString(),
                ActivityTick = responseData.ActivityTick,
                NumberOfAnimals = responseData.NumberOfAnimals,
                FeedingLineEmptyTick = responseData.FeedingLineEmptyTick,
                AnimalCatcherId = responseData.AnimalCatcherId.NullableGuidToString(),
                StartOfLoadingTick = responseData.StartOfLoadingTick,
                MoveInId = responseData.MoveInId.ToString(),
                ReceiptNo = responseData.ReceiptNo,
                ServiceNo = responseData.ServiceNo,
                SourceType = (int)responseData.SourceType
            };

            // Runs after the initializer, so whatever this common parse writes into the model is
            // applied last.
            MILEZO.MOB.Data.Helper.DataParsingHelper.ParseCommonApiModel(model, responseData);

            return model;

        }
    }
}
