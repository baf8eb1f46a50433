using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V3.WaterConsumption;
using MILEZO.Shared.Production.WaterConsumption;
using System;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions
{
    /// <summary>
    /// 
    /// </summary>
    public class ChickenBroilerWaterConsumptionRequestData : BaseSyncRequestData, IBroilerWaterConsumptionRequestDto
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
        public decimal? TotalWaterConsumption { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public long? ActivityTick { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public bool? Additive { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string AdditiveComment { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public bool? WaterTreatment { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string WaterTreatmentComment { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string Comment { get; set; }
    }
}
