/*
 * One result per compared batch, pairing the batch Guid with its sequence of per-day values.
 */
using System;
using System.Collections.Generic;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.Batch
{
    public interface ILayerBatchCompareResponseDto
    {
        Guid BatchId { get; set; }
        IEnumerable<ILayerBatchDayCompareResponseDto> Data { get; set; }
    }
}
