/*
 * Egg-count response carrying the same kind of items as the request, with non-nullable identifiers
 * and tick. It adds three fields: FarmId, SourceType and IsDeleted. T is bound to
 * ILayerEggCountValue as in the request.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;
using System.Collections.Generic;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.EggCount
{
    public interface ILayerEggCountResponseDto<T> : IBaseResponseData where T : ILayerEggCountValue
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        Guid LocationId { get; set; }
        Guid MoveInId { get; set; }
        long ActivityTick { get; set; }
        IEnumerable<T> Items { get; set; }
        SourceType SourceType { get; set; }
        bool IsDeleted { get; set; }
    }
}
