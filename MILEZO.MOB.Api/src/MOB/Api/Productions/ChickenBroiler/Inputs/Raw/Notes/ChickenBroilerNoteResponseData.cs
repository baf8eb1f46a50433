/*
 * Response shape for a note record. Unlike the other response types shown, it has no SourceType,
 * only identifiers, the note text and a non-nullable ActivityTick.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Note;
using System;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.Notes
{
    public class ChickenBroilerNoteResponseData : BaseResponseDto, IBroilerNoteResponseDto
    {
        public Guid Id { get; set; }

        public Guid FarmId { get; set; }

        public Guid LocationId { get; set; }

        public string Note { get; set; }

        public long ActivityTick { get; set; }
    }
}
