/*
 * Response shape for a water consumption record under the V3 WaterConsumption contract. Besides
 * the total and SourceType, it pairs two bool flags with comment strings, Additive with
 * AdditiveComment and WaterTreatment with WaterTreatmentComment, and adds a general Comment.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V3.WaterConsumption;
using System;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions
{
    public class ChickenBroilerWaterConsumptionResponseData : BaseResponseDto, IBroilerWaterConsumptionResponseDto
    {
        public Guid Id { get; set; }

        public Guid FarmId { get; set; }

        public Guid LocationId { get; set; }

        public decimal? TotalWaterConsumption { get; set; }

        public SourceType SourceType { get; set; }

        public long ActivityTick { get; set; }

        /// <summary>
        /// The flags are plain bools and cannot be null, while each accompanying comment is a
        /// string that may be null.
        /// </summary>
        public bool Additive { get; set; }

        public string AdditiveComment { get; set; }

        public bool WaterTreatment { get; set; }

        public string WaterTreatmentComment { get; set; }

        public string Comment { get; set; }
    }
}
