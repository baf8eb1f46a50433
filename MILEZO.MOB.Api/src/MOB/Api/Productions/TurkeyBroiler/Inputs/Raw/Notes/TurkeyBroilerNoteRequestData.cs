/*
 * Carries a free-text note from a client. The response counterpart adds FarmId and makes Id,
 * LocationId and ActivityTick non-nullable.
 */
using System;
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V1.Note;
using MILEZO.Shared.Production.Note;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.Notes
{
    /// <summary>
    /// Note to send. All fields are nullable.
    /// </summary>
    public class TurkeyBroilerNoteRequestData : BaseSyncRequestData, INoteRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public long? ActivityTick { get; set; }
        /// <summary>
        /// Nothing here requires any text, so Note may be null or empty.
        /// </summary>
        public string Note { get; set; }
    }
}
