/*
 * Request body for a note entry, holding location, tick and note text, all optional; it carries no
 * move-in reference or item list.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Note;
using System;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.Notes
{
    public class ChickenBroilerNoteRequestData : BaseSyncRequestData, IBroilerNoteRequestDto
    {
        public Guid? Id { get; set; }

        public Guid? LocationId { get; set; }

        public long? ActivityTick { get; set; }

        public string Note { get; set; }
    }
}
