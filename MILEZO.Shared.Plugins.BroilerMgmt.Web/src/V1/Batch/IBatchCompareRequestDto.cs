/*
 * Batch comparison request listing the batch ids to compare and a single day-from-move-in value.
 */
using System;
using System.Collections.Generic;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Batch
{
    public interface IBatchCompareRequestDto
    {
        IEnumerable<Guid> Batches { get; set; }

        int DayFromMoveIn { get; set; }
    }
}
