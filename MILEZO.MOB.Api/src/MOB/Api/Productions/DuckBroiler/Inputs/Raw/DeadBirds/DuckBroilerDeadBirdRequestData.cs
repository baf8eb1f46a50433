/*
 * Request body for a dead-bird entry, tied to one move-in and holding one or more reason/count
 * items.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V2.DeadAnimal;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.DeadBirds
{
    public class DuckBroilerDeadBirdRequestData : BaseSyncRequestData,
        IDuckDeadAnimalRequestDto<DuckBroilerDeadAnimalValue>
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public Guid? MoveInId { get; set; }
        /// <summary>
        /// Items may be null or empty, because nothing in this class requires at least one entry.
        /// </summary>
        public IEnumerable<DuckBroilerDeadAnimalValue> Items { get; set; }
    }
}
