/*
 * Builds a local ChickenBroilerWaterConsumption from one API response item, copying totals, flags
 * and comments field by field.
 */
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions
{
    public static class ChickenBroilerWaterConsumptionResponseDataExtensions
    {
        public static ChickenBroilerWaterConsumption ToModel(this ChickenBroilerWaterConsumptionResponseData responseData)
        {
            var model = new ChickenBroilerWaterConsumption();
            // Shared fields are filled first. Id and FarmId are then set again as strings, so
            // these explicit values replace whatever the helper wrote.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.LocationId = responseData.LocationId.ToString();
            model.TotalWaterConsumption = responseData.TotalWaterConsumption;
            // The model keeps SourceType as a nullable int, so the response value is cast to int
            // before it is stored.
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
