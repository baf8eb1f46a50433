/*
 * Builds a local Pesticide from a server response, the reverse of ToApiModel.
 */
using MILEZO.MOB.Api.Masterdata.Pesticides;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.Pesticides
{
    public static class PesticideResponseDataExtensions
    {
        /// <summary>
        /// Converts a Pesticide api model to a Pesticide model.
        /// </summary>
        public static Pesticide ToModel(this PesticideResponseData responseData)
        {
            Pesticide model = new Pesticide();

            // Common fields are parsed first, so the explicit Id and FarmId assignments below have
            // the last word.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.Name = responseData.Name;
            model.Description = responseData.Description;
            return model;
        }
    }
}
