/*
 * Request body for a dead-bird entry: one location, tick and move-in reference with a list of
 * ChickenBroilerDeadAnimalValue items, so several death reasons travel in one request. Items is an
 * IEnumerable and may be null.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.DeadAnimal;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.DeadBirds
{
    public class ChickenBroilerDeadBirdRequestData : BaseSyncRequestData, IBroilerDeadAnimalRequestDto<ChickenBroilerDeadAnimalValue>
    {
        public Guid? Id { get; set; }

        public Guid? LocationId { get; set; }

        public long? ActivityTick { get; set; }

        public Guid? MoveInId { get; set; }

        public IEnumerable<ChickenBroilerDeadAnimalValue> Items { get; set; }
    }
}
