/*
 * Returns a stored dead-bird record; beyond the request fields it adds FarmId and SourceType, and
 * its ids and ActivityTick are non-nullable.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.DeadBird;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.DeadBirds
{
    public class LayerCommercialDeadBirdResponseData : BaseResponseDto, ILayerDeadBirdResponseDto<LayerCommercialDeadAnimalValue>
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public Guid MoveInId { get; set; }
        /// <summary>
        /// Items uses the same value type as the request, so each entry again pairs a DeathReason
        /// with a DeathCount.
        /// </summary>
        public IEnumerable<LayerCommercialDeadAnimalValue> Items { get; set; }
        public SourceType SourceType { get; set; }
        public long ActivityTick { get; set; }
    }
}
