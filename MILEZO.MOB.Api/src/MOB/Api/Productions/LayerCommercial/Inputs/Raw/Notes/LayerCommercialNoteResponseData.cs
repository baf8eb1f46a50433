/*
 * Returns a stored note with its FarmId; unlike most daily-input responses here, it carries no
 * SourceType.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.Note;
using MILEZO.Shared.Production.Note;
using System;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.Notes
{
    public class LayerCommercialNoteResponseData : BaseResponseDto, INoteResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }

        public string Note { get; set; }

        public long ActivityTick { get; set; }
    }
}
