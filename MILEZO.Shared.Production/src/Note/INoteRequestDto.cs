/*
 * Request contract for a free-text note on a location; every value-typed member is nullable.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Production.Note
{
    public interface INoteRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        long? ActivityTick { get; set; }

        string Note { get; set; }	
    }
}
