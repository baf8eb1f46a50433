/*
 * Layer move-in request that adds an optional CurveProfileId to the shared move-in request.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Production.MoveIn;
using System;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.MoveIn
{
    public interface ILayerMoveInRequestDto : IMoveInRequestDto, IBaseSyncRequestData
    {
        Guid? CurveProfileId { get; set; }
    }
}
