/*
 * V2 dead animal request: one record per location, move-in and activity time. It holds a
 * collection of T items, each giving a gender, a death reason and a count.
 */
using System;
using System.Collections.Generic;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.DeadAnimal
{
    public interface ITurkeyDeadAnimalRequestDto<T> : IBaseSyncRequestData where T : ITurkeyDeadAnimalValue
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        Guid? MoveInId { get; set; }

        long? ActivityTick { get; set; }

        IEnumerable<T> Items { get; set; }
    }
}
