/*
 * Plain data record for one broiler water consumption entry: location, nullable total, integer
 * source type and activity tick. It also holds optional additive and water-treatment flags, each
 * with its own comment, and a general comment, on the shared farm-model fields.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.WaterConsumptions
{
    public class ChickenBroilerWaterConsumption : BaseFarmModel, IWaterConsumption
    {
        #region Properties
        public string LocationId { get; set; }

        public decimal? TotalWaterConsumption { get; set; }

        public int? SourceType { get; set; }

        public long? ActivityTick { get; set; }

        public bool? Additive { get; set; }

        public string AdditiveComment { get; set; }

        public bool? WaterTreatment { get; set; }

        public string WaterTreatmentComment { get; set; }

        public string Comment { get; set; }
        #endregion
    }
}
