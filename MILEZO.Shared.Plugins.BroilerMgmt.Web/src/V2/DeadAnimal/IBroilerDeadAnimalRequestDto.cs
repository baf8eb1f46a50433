/*
 * Dead-animal sync request that is generic over its item type. Each element of Items must
 * implement IBroilerDeadAnimalValue, which supplies a death reason and a count.
 */
using System;
using System.Collections.Generic;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.DeadAnimal
{
    public interface IBroilerDeadAnimalRequestDto<T> : IBaseSyncRequestData where T : IBroilerDeadAnimalValue
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        Guid? MoveInId { get; set; }

        long? ActivityTick { get; set; }

        IEnumerable<T> Items { get; set; }
    }
}
