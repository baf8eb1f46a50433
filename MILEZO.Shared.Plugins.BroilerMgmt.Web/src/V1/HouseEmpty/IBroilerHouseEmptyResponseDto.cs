/*
 * House-empty response with non-nullable forms of the request fields, plus SourceType, FarmId and
 * IsDeleted. MoveInId ties the record to its move-in.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.HouseEmpty
{
    public interface IBroilerHouseEmptyResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }

        SourceType SourceType { get; set; }

        Guid FarmId { get; set; }

        Guid LocationId { get; set; }

        Guid MoveInId { get; set; }

        long ActivityTick { get; set; }

        bool IsDeleted { get; set; }
    }
}
