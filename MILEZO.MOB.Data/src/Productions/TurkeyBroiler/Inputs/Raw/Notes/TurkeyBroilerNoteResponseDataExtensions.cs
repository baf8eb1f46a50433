/*
 * Converts a notes API response into the local note model. The shared fields are parsed first; Id,
 * FarmId and LocationId are then written as strings, so these assignments replace any values the
 * helper set.
 */
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Notes
{
    public static class TurkeyBroilerNoteResponseDataExtensions
    {
        public static TurkeyBroilerNote ToModel(this TurkeyBroilerNoteResponseData responseData)
        {
            var model = new TurkeyBroilerNote();
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.LocationId = responseData.LocationId.ToString();
            model.Note = responseData.Note;
            model.ActivityTick = responseData.ActivityTick;
            
            return model;
        }
    }
}
