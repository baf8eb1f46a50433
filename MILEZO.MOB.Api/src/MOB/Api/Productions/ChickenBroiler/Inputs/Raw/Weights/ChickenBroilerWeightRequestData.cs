using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V3.Weight;
using System;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.Weights
{
    /// <summary>
    /// 
    /// </summary>
    public class ChickenBroilerWeightRequestData : BaseSyncRequestData, IBroilerWeightRequestDto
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
        public decimal? UniformityPercentage { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public decimal? WeightPerAnimal { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public long? ActivityTick { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string Comment { get; set; }
    }
}
