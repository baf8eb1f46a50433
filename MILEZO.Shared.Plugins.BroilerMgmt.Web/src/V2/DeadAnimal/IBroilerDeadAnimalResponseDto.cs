/*
 * Dead-animal response, generic over its item type like the request, with non-nullable ids,
 * ActivityTick, SourceType and IsDeleted around the Items list.
 */
using System;
using System.Collections.Generic;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.DeadAnimal
{
    public interface IBroilerDeadAnimalResponseDto<T> : IBaseResponseData where T : IBroilerDeadAnimalValue
    {
        Guid Id { get; set; }

        Guid FarmId { get; set; }

        Guid LocationId { get; set; }

        Guid MoveInId { get; set; }

        long ActivityTick { get; set; }

        IEnumerable<T> Items { get; set; }

        SourceType SourceType { get; set; }

        bool IsDeleted { get; set; }
    }

    /// <summary>
    /// A single reason-and-count pair. A record can hold several of these through Items, and both
    /// values are non-nullable.
    /// </summary>
    public interface IBroilerDeadAnimalValue
    {
        DeathReason DeathReason { get; set; }

        int DeathCount { get; set; }
    }
}
