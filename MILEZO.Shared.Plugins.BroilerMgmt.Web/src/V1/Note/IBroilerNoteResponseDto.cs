/*
 * Note response returning the note text with a non-nullable id, location and ActivityTick, plus
 * FarmId and an IsDeleted flag.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Note
{
    public interface IBroilerNoteResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }

        Guid FarmId { get; set; }

        Guid LocationId { get; set; }

        string Note { get; set; }

        long ActivityTick { get; set; }

        bool IsDeleted { get; set; }
    }
}
