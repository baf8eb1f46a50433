/*
 * Wraps a sequence of batch items together with a long LastUpdatedTime value.
 */
using System.Collections.Generic;

namespace MILEZO.Shared.Plugins.ProductionMgmt.Web.V1.Batch
{
    public interface IBatchResponseDto
    {
        IEnumerable<IBatchItemResponseDto> Items { get; set; }
        long LastUpdatedTime { get; set; }
    }
}
