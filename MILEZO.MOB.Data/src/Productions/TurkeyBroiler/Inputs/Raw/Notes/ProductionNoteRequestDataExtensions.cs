/*
 * Converts a local turkey note into the request object sent to the API.
 */
using System;
using MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Notes;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Notes
{
    public static class ProductionNoteRequestDataExtensions
    {
        /// <summary>
        /// Guid.Parse throws if Id is null or not a GUID. LocationId becomes a nullable GUID, and
        /// the created and modified times go out as Ctime and Mtime.
        /// </summary>
        public static TurkeyBroilerNoteRequestData ToApiModel(this TurkeyBroilerNote requestData)
        {
            return new TurkeyBroilerNoteRequestData
            {
                Id = Guid.Parse(requestData.Id),
                LocationId = DataParsingHelper.StringToNullableGuid(requestData.LocationId),
                ActivityTick = requestData.ActivityTick,
                Note = requestData.Note,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
            };
        }
    }
}
