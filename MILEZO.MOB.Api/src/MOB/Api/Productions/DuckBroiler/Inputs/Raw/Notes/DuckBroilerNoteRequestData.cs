/*
 * Request body for a free-text duck note at a location and tick. Every field is optional.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V1.Note;
using System;
using MILEZO.Shared.Production.Note;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.Notes
{
    public class DuckBroilerNoteRequestData : BaseSyncRequestData, INoteRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public string Note { get; set; }
    }
}
