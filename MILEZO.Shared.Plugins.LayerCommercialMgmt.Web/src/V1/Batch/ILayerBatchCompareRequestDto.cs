/*
 * Request shape for comparing several batches, each given by Guid, at a single day count from
 * move-in.
 */
using System;
using System.Collections.Generic;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.Batch
{
    public interface ILayerBatchCompareRequestDto
    {
        IEnumerable<Guid> Batches { get; set; }
        int DayFromMoveIn { get; set; }
    }
}
