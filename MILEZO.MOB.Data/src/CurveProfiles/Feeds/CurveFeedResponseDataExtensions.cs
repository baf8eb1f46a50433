/*
 * Converts a server feed curve response into a local CurveFeed. Shared fields are filled by
 * ParseCommonApiModel first, then the ids and the five component ids are set as strings and Gender
 * is cast to a nullable int for storage.
 */
using MILEZO.MOB.Api.CurveProfiles.Feeds;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.CurveProfiles.Feeds
{
    public static class CurveFeedResponseDataExtensions
    {
        public static CurveFeed ToModel(this CurveFeedResponseData responseData)
        {
            var model = new CurveFeed();

            DataParsingHelper.ParseCommonApiModel(model, responseData);

            // These assignments run after the common parse, so they win over anything it set for
            // the same properties.
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.CurveProfileId = responseData.CurveProfileId.ToString();
            
            model.IsHardChange = responseData.IsHardChange;
            model.Gender = (int?)responseData.Gender;

            model.Component01Id = responseData.Component01Id.ToString();
            model.Component02Id = responseData.Component02Id.ToString();
            model.Component03Id = responseData.Component03Id.ToString();
            model.Component04Id = responseData.Component04Id.ToString();
            model.Component05Id = responseData.Component05Id.ToString();

            return model;
        }
    }
}
