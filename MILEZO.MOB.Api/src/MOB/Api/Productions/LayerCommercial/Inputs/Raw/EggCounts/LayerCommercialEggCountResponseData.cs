/*
 * Returns a stored egg-count record with the same Items shape as the request, adding FarmId and
 * SourceType and dropping nullability on the ids and ActivityTick.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.EggCount;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.EggCounts
{
    public class LayerCommercialEggCountResponseData : BaseResponseDto, ILayerEggCountResponseDto<LayerCommercialEggCountValue>
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public Guid MoveInId { get; set; }
        public IEnumerable<LayerCommercialEggCountValue> Items { get; set; }
        /// <summary>
        /// SourceType appears only on the response; the request has no field for it.
        /// </summary>
        public SourceType SourceType { get; set; }
        public long ActivityTick { get; set; }
    }
}
