/*
 * Builds a local note from a server response, converting the GUID ids to strings.
 */
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Helper;


namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Notes
{
    public static class LayerCommercialNoteResponseDataExtensions
    {
        public static LayerCommercialNote ToModel(this LayerCommercialNoteResponseData responseData)
        {
            LayerCommercialNote model = new LayerCommercialNote();

            // Common fields are filled first, so the explicit assignments below win for any field
            // both touch.
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.LocationId = responseData.LocationId.ToString();
            model.Note = responseData.Note;

            // ActivityTick is copied as is, with no time zone conversion in this step.
            model.ActivityTick = responseData.ActivityTick;

            return model;
        }
    }
}
