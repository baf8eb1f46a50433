/*
 * Sends a dead-bird record for one location, ActivityTick and move-in, split by reason.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.DeadBird;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.DeadBirds
{
    public class LayerCommercialDeadBirdRequestData : BaseSyncRequestData, ILayerDeadBirdRequestDto<LayerCommercialDeadAnimalValue>
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public Guid? MoveInId { get; set; }
        /// <summary>
        /// Each item pairs a DeathReason with a DeathCount; Items is null unless set, and nothing
        /// here rejects two items with the same DeathReason.
        /// </summary>
        public IEnumerable<LayerCommercialDeadAnimalValue> Items { get; set; }
    }
}
