using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V1.MaintainLitterQuality;
using MILEZO.Shared.Production.MaintainLitterQuality;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Activities.LitterQualities
{
    /// <summary>
    /// 
    /// </summary>
    public class DuckBroilerLitterQualityRequestData : BaseSyncRequestData, IMaintainLitterQualityRequestDto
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
        public decimal? Amount { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public long? ActivityTick { get; set; }
    }
}
