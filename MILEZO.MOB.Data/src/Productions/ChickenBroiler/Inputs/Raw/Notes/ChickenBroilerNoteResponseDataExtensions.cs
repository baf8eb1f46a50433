/*
 * Builds a local ChickenBroilerNote from one API response item.
 */
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Notes
{
    public static class ChickenBroilerNoteResponseDataExtensions
    {
        public static ChickenBroilerNote ToModel(this ChickenBroilerNoteResponseData responseData)
        {
            var model = new ChickenBroilerNote();
            // Common fields are copied first. Id and FarmId are then assigned explicitly, so their
            // string forms replace anything the helper set.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            // The location is stored as a string, the reverse of the Guid parsing in ToApiModel.
            model.LocationId = responseData.LocationId.ToString();
            model.Note = responseData.Note;
            model.ActivityTick = responseData.ActivityTick;

            return model;
        }
    }
}
