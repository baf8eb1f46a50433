/*
 * Note sync request holding an optional id, location and ActivityTick, plus the note's free text.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Note
{
    public interface IBroilerNoteRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        long? ActivityTick { get; set; }

        string Note { get; set; }
    }
}
