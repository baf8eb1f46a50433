/*
 * Converts oils API response data into a local Oil model.
 */
using MILEZO.MOB.Api.Masterdata.Oils;
using MILEZO.MOB.Data.Helper;
namespace MILEZO.MOB.Data.Masterdata.Oils
{
    public static class OilResponseDataExtensions
    {
        public static Oil ToModel(this OilResponseData responseData)
        {
            Oil model = new Oil();

            // Shared fields are copied first; the assignments below run after it, so they take
            // precedence for any field both set.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.Name = responseData.Name;
            model.Description = responseData.Description;
            return model;
        }

    }
}
