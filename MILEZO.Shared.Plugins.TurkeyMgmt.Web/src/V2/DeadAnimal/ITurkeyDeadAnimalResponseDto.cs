/*
 * V2 dead animal response that mirrors the request with non-nullable ids and tick, plus FarmId,
 * SourceType and IsDeleted. T is again limited to ITurkeyDeadAnimalValue implementations.
 */
using System;
using System.Collections.Generic;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.DeadAnimal
{
    public interface ITurkeyDeadAnimalResponseDto<T> : IBaseResponseData where T : ITurkeyDeadAnimalValue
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
}
