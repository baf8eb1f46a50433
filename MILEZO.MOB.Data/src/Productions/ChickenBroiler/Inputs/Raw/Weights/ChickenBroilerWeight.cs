/*
 * Plain data record for one broiler weighing entry: location, uniformity percentage, weight per
 * animal, integer source type, activity tick and comment, on the shared farm-model fields.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights;

namespace MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights
{
    public class ChickenBroilerWeight : BaseFarmModel, IWeight
    {
        #region Properties
        public string LocationId { get; set; }

        public decimal? UniformityPercentage { get; set; }

        public decimal? WeightPerAnimal { get; set; }

        public int? SourceType { get; set; }

        public long? ActivityTick { get; set; }

        public string Comment { get; set; }
        #endregion
    }
}
