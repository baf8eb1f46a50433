/*
 * Holds one broiler house-empty record from the server, linked by MoveInId and tagged with a
 * SourceType; every property is non-nullable, so unset ids read Guid.Empty.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.HouseEmpty;
using System;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.HousesEmpty
{
    public class ChickenBroilerHouseEmptyResponseData : BaseResponseDto, IBroilerHouseEmptyResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public long ActivityTick { get; set; }
        public Guid MoveInId { get; set; }
        public SourceType SourceType { get; set; }

        public ChickenBroilerHouseEmptyResponseData()
        {
        }
    }
}
