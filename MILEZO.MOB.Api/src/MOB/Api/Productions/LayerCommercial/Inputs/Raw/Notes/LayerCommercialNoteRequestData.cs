/*
 * Sends a free-text note for a location at an ActivityTick; Id and the other keys are nullable, as
 * in every request type here.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.Note;
using MILEZO.Shared.Production.Note;
using System;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.Notes
{
    public class LayerCommercialNoteRequestData : BaseSyncRequestData, INoteRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public string Note { get; set; }
    }
}
