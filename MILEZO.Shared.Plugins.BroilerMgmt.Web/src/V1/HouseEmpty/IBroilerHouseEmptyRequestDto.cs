/*
 * House-empty sync request. It links to a move-in record through the optional MoveInId, alongside
 * the location and ActivityTick.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.HouseEmpty
{
    public interface IBroilerHouseEmptyRequestDto : IBaseSyncRequestData
    {
        Guid? Id { get; set; }

        Guid? LocationId { get; set; }

        Guid? MoveInId { get; set; }

        long? ActivityTick { get; set; }
    }
}
