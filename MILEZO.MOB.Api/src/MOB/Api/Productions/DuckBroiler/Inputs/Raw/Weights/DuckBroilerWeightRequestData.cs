/*
 * Request body for a weighing entry, holding average weight per animal, uniformity percentage,
 * tick and comment. Every field is optional.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V3.Weight;
using System;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.Weights
{
    public class DuckBroilerWeightRequestData : BaseSyncRequestData, IDuckWeightRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        /// <summary>
        /// Nothing here limits UniformityPercentage to a range; any decimal or null is accepted.
        /// </summary>
        public decimal? UniformityPercentage { get; set; }
        public decimal? WeightPerAnimal { get; set; }
        public long? ActivityTick { get; set; }
        public string Comment { get; set; }
    }
}
