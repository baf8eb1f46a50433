/*
 * Builds a local house-empty model from an API response, converting Guid identifiers to strings
 * and the source type to a nullable int.
 */
using MILEZO.MOB.Api.Productions.LayerCommercial.Activities.HousesEmpty;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Activities.HousesEmpty
{
	/**
	 * Extension method that converts response model received from API into model object.
	 */
    public static class LayerCommercialHouseEmptyResponseDataExtensions
    {
        public static LayerCommercialHouseEmpty ToModel(this LayerCommercialHouseEmptyResponseData responseData)
        {
            var model = new LayerCommercialHouseEmpty();
            // Runs before the explicit assignments below, so those assignments win for any field
            // that both set.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            model.LocationId = responseData.LocationId.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.ActivityTick = responseData.ActivityTick;
            model.MoveInId = responseData.MoveInId.ToString();
            model.SourceType = (int?)responseData.SourceType;
            return model;
        }
	}
}
