/*
 * Converts a turkey weight API response into the local model. The shared fields are parsed first,
 * then the weight-specific ones are copied.
 */
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights
{
    public static class TurkeyBroilerWeightResponseDataExtensions
    {
        public static TurkeyBroilerWeight ToModel(this TurkeyBroilerWeightResponseData responseData)
        {
            var model = new TurkeyBroilerWeight();
            // The Id and FarmId assignments below overwrite any values this helper assigned.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.LocationId = responseData.LocationId.ToString();
            model.UniformityPercentage = responseData.UniformityPercentage;
            model.WeightPerAnimal = responseData.WeightPerAnimal;
            // Gender and source type are cast to int, so the model keeps them as plain numbers,
            // matching the integer-keyed map in GenderProperty.
            model.Gender = (int)responseData.Gender;
            model.SourceType = (int)responseData.SourceType;
            model.ActivityTick = responseData.ActivityTick;
            model.Comment = responseData.Comment;
            
            return model;
        }
    }
}
