/*
 * Request body for house-empty entries. It builds on BaseSyncRequestData and implements
 * IBroilerHouseEmptyRequestDto, and every property is nullable, so any of them can be left null.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.MOB.Api.Param;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.HouseEmpty;
using System;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.HousesEmpty
{
    public class ChickenBroilerHouseEmptyRequestData : BaseSyncRequestData, IBroilerHouseEmptyRequestDto
    {
        public Guid? Id { get; set; }

        public Guid? LocationId { get; set; }

        public long? ActivityTick { get; set; }

        public Guid? MoveInId { get; set; }
    }
}
