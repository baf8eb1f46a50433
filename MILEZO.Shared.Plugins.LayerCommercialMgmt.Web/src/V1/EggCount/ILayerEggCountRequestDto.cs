/*
 * Generic egg-count sync request whose items must implement ILayerEggCountValue. Every header
 * field is nullable here, while the response interface declares them non-nullable.
 */
using MILEZO.Shared.Core.Data;
using System;
using System.Collections.Generic;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.EggCount
{
    public interface ILayerEggCountRequestDto<T> : IBaseSyncRequestData where T : ILayerEggCountValue
    {
        Guid? Id { get; set; }
        Guid? LocationId { get; set; }
        Guid? MoveInId { get; set; }
        long? ActivityTick { get; set; }
        IEnumerable<T> Items { get; set; }
    }
}
