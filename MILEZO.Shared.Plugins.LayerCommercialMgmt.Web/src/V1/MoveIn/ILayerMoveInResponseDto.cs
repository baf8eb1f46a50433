/*
 * Layer move-in response that adds SourceType and a CurveProfileId, which is non-nullable here but
 * nullable in the request.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Production.MoveIn;
using System;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.MoveIn
{
    public interface ILayerMoveInResponseDto : IMoveInResponseDto, IBaseResponseData
    {
        Guid CurveProfileId { get; set; }
        SourceType SourceType { get; set; }
    }
}
