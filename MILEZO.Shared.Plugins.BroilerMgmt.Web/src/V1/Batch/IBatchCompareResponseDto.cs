/*
 * Comparison result for one batch, pairing its id with a sequence of per-day entries.
 */
using System;
using System.Collections.Generic;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Batch
{
    public interface IBatchCompareResponseDto
    {
        Guid BatchId { get; set; }

        IEnumerable<IBatchDayCompareResponseDto> Data { get; set; }
    }
}
