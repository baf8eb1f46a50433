/*
 * Turns a local note into the request body sent to the server, parsing its string ids back into
 * GUIDs.
 */
using MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Helper;

using System;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Notes
{
    public static class LayerCommercialNoteRequestDataExtensions
    {
        public static LayerCommercialNoteRequestData ToApiModel(
            this LayerCommercialNote requestData)
        {
            return new LayerCommercialNoteRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                ActivityTick = requestData.ActivityTick,
                Note = requestData.Note,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
        }
    }
}
