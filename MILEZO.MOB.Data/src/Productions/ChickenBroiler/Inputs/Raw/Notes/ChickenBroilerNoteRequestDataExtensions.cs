/*
 * Maps a local ChickenBroilerNote to the API request shape. Id must be a GUID string, because
 * Guid.Parse throws otherwise. LocationId goes through a helper that produces a nullable Guid.
 * Created and modified times go to Ctime and Mtime.
 */
using MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Notes
{
    public static class ChickenBroilerNoteRequestDataExtensions
    {
        public static ChickenBroilerNoteRequestData ToApiModel(this ChickenBroilerNote requestData)
        {
            return new ChickenBroilerNoteRequestData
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
