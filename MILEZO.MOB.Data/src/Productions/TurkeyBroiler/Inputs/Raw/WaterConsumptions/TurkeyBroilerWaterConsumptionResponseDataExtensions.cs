/*
 * Converts a water consumption API response into the local model. The shared fields are parsed
 * through DataParsingHelper, then the resource-specific ones are copied.
 */
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.WaterConsumptions
{
    public static class TurkeyBroilerWaterConsumptionResponseDataExtensions
    {
        public static TurkeyBroilerWaterConsumption ToModel(this TurkeyBroilerWaterConsumptionResponseData responseData)
        {
            var model = new TurkeyBroilerWaterConsumption();
            // Common fields are parsed first, so the Id and FarmId assignments below overwrite, as
            // strings, whatever the helper may have put there.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.LocationId = responseData.LocationId.ToString();
            model.TotalWaterConsumption = responseData.TotalWaterConsumption;
            // The explicit int cast stores the response's source type as a plain number on the
            // model.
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
