/*
 * Local record for one weight sample: location, average weight per animal, uniformity percentage,
 * source type, activity tick and comment.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights;

using System;

namespace MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Weights
{
    public class LayerCommercialWeight : BaseFarmModel, IWeight
    {
        #region IWeight Properties

        public string LocationId { get; set; }
        public decimal? UniformityPercentage { get; set; }
        public decimal? WeightPerAnimal { get; set; }
        /// <summary>
        /// Marked obsolete; neither weight converter nor the weight property list reads or writes
        /// it.
        /// </summary>
        [Obsolete]
        public int? MeasurementType { get; set; }
        public int? SourceType { get; set; }

        #endregion IWeight Properties

        public long? ActivityTick { get; set; }

        public string Comment { get; set; }
    }
}
