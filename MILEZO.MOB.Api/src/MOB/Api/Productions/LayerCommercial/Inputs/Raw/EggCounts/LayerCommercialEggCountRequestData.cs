/*
 * Sends one egg-count record for a location, ActivityTick and move-in, with the counts split by
 * classification.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.EggCount;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.EggCounts
{
    public class LayerCommercialEggCountRequestData : BaseSyncRequestData, ILayerEggCountRequestDto<LayerCommercialEggCountValue>
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public Guid? MoveInId { get; set; }
        /// <summary>
        /// Each element pairs an EggClassification with an EggCount; the sequence is null unless
        /// set.
        /// </summary>
        public IEnumerable<LayerCommercialEggCountValue> Items { get; set; }
    }
}
