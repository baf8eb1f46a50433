using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V1.HouseEmpty;
using MILEZO.Shared.Production.HouseEmpty;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.HousesEmpty
{
    /// <summary>
    /// 
    /// </summary>
    public class DuckBroilerHouseEmptyRequestData : BaseSyncRequestData, IHouseEmptyRequestDto
    {
        /// <summary>
        /// 
        /// </summary>
        public Guid? Id { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid? LocationId { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public long? ActivityTick { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public Guid? MoveInId { get; set; }
    }
}
