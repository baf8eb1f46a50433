/*
 * Creates a local weight sample from a server response, converting GUID ids to strings.
 */
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Helper;


namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Weights
{
    public static class LayerCommercialWeightResponseDataExtensions
    {
        public static LayerCommercialWeight ToModel(this LayerCommercialWeightResponseData responseData)
        {
            LayerCommercialWeight model = new LayerCommercialWeight();

            // Common fields come first, so the explicit assignments below override any that
            // overlap.
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.LocationId = responseData.LocationId.ToString();
            model.UniformityPercentage = responseData.UniformityPercentage;
            model.WeightPerAnimal = responseData.WeightPerAnimal;
            // An explicit cast stores the response source type as its int value; MeasurementType
            // is never set in this method.
            model.SourceType = (int)responseData.SourceType;

            model.ActivityTick = responseData.ActivityTick;
            model.Comment = responseData.Comment;

            return model;
        }
    }
}
