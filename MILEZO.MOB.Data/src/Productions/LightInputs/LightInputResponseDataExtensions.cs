/*
 * Builds a local LightInput from a server record: shared fields first, then each guid turned into
 * its string text and the numeric fields copied.
 */
using MILEZO.MOB.Api.Productions.LightInputs;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.LightInputs 
{
    public static class LightInputResponseDataExtensions
    {
        public static LightInput ToModel(this LightInputResponseData responseData)
        {
            var model = new LightInput
            {};
            // Common fields are filled before the explicit assignments below, so any Id or FarmId
            // written here is overwritten by them.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.LocationId = responseData.LocationId.ToString();
            model.MoveInId = responseData.MoveInId.ToString();
            model.Batchday = responseData.Batchday;
            model.StartTime = responseData.StartTime;
            model.EndTime = responseData.EndTime;
            model.Intensity = responseData.Intensity;
            // The source type is kept as its integer value.
            model.SourceType = (int)responseData.SourceType;
            return model;
        }
    }
}
