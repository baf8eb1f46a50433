/*
 * Holds one turkey broiler weight record on top of the farm base fields: location, weight per
 * animal, uniformity, gender and source codes, activity tick and comment.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights
{
    public class TurkeyBroilerWeight : BaseFarmModel,Common.Inputs.Raw.Weights.IWeight
    {
        public string LocationId { get; set; }
        public decimal? WeightPerAnimal { get; set; }
        public decimal? UniformityPercentage { get; set; }
        public int? Gender { get; set; }
        public int? SourceType { get; set; }
        public long? ActivityTick { get; set; }
        public string Comment { get; set; }
    }
}
