/*
 * Holds a returned weight record for a location and ActivityTick: a per-animal weight, an optional
 * uniformity percentage, its source and a comment.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.Weight;
using MILEZO.Shared.Production.Weight;
using System;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.Weights
{
    public class LayerCommercialWeightResponseData : BaseResponseDto, ILayerWeightResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        /// <summary>
        /// UniformityPercentage is nullable while WeightPerAnimal is not, so a record may lack
        /// uniformity but always holds a weight, 0 if unset.
        /// </summary>
        public decimal? UniformityPercentage { get; set; }
        public decimal WeightPerAnimal { get; set; }
        public SourceType SourceType { get; set; }
        public long ActivityTick { get; set; }
        public string Comment { get; set; }
    }
}
