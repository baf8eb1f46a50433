/*
 * Builds a local water consumption entry from a server response, turning GUID ids into strings and
 * copying the remaining fields.
 */
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Helper;


namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.WaterConsumptions
{
    public static class LayerCommercialWaterConsumptionResponseDataExtensions
    {
        public static LayerCommercialWaterConsumption ToModel(this LayerCommercialWaterConsumptionResponseData responseData)
        {
            LayerCommercialWaterConsumption model = new LayerCommercialWaterConsumption();

            // Shared fields are parsed before the explicit assignments, so those assignments take
            // precedence on any overlap.
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.LocationId = responseData.LocationId.ToString();
            model.TotalWaterConsumption = responseData.TotalWaterConsumption;
            // The response source type is converted to its int value with an explicit cast, which
            // is the form the local model stores.
            model.SourceType = (int)responseData.SourceType;

            model.ActivityTick = responseData.ActivityTick;
            model.Additive = responseData.Additive;
            model.AdditiveComment = responseData.AdditiveComment;
            model.WaterTreatment = responseData.WaterTreatment;
            model.WaterTreatmentComment = responseData.WaterTreatmentComment;
            model.Comment = responseData.Comment;

            return model;
        }
    }
}
