/*
 * Egg-weight response with non-nullable forms of the request fields plus FarmId and IsDeleted.
 * Unlike the other layer responses shown, it has no SourceType.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.EggWeight
{
    public interface ILayerEggWeightResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid LocationId { get; set; }
        long ActivityTick { get; set; }
        int NumOfWeighedEggs { get; set; }
        decimal TotalWeight { get; set; }
        Guid FarmId { get; set; }
        bool IsDeleted { get; set; }
    }
}
