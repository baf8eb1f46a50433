/*
 * Request values for a dead bird entry at one location and tick, tied to a move-in, with deaths
 * listed as TurkeyBroilerDeadAnimalValue items; every scalar field is nullable.
 */
using System;
using System.Collections.Generic;
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.DeadAnimal;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds
{
    public class TurkeyBroilerDeadBirdRequestData : BaseSyncRequestData, ITurkeyDeadAnimalRequestDto<TurkeyBroilerDeadAnimalValue>
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public long? ActivityTick { get; set; }
        public Guid? MoveInId { get; set; }

        public IEnumerable<TurkeyBroilerDeadAnimalValue> Items { get; set; }
    }
}
