using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights
{
    /// <summary>
    /// Builds a local ChickenBroilerWeight from one API response item by copying its fields one by
    /// one.
    /// </summary>
    public static class ChickenBroilerWeightResponseDataExtensions
    {
        public static ChickenBroilerWeight ToModel(this ChickenBroilerWeightResponseData responseData)
        {
            var model = new ChickenBroilerWeight();
            // The shared fields are parsed first. Id and FarmId are overwritten right after with
            // their string forms, so those explicit values are the ones kept.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            // The location is kept as a string, the reverse of the nullable Guid parsing in
            // ToApiModel.
            model.LocationId = responseData.LocationId.ToString();
            model.UniformityPercentage = responseData.UniformityPercentage;
            model.WeightPerAnimal = responseData.WeightPerAnimal;
            // SourceType is cast to int to fit the model's nullable int field.
            model.SourceType = (int)responseData.SourceType;
            model.ActivityTick = responseData.ActivityTick;
            model.Comment = responseData.Comment;

            return model;
        }
    }
}
