/*
 * Returns a stored egg weighing with FarmId added; unlike the count and consumption responses, it
 * has no SourceType.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.EggWeight;
using System;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.EggWeights
{
    public class LayerCommercialEggWeightResponseData : BaseResponseDto, ILayerEggWeightResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public long ActivityTick { get; set; }
        public int NumOfWeighedEggs { get; set; }
        /// <summary>
        /// TotalWeight covers all NumOfWeighedEggs together: 30 eggs with TotalWeight 1.8 mean 0.06
        /// per egg.
        /// </summary>
        public decimal TotalWeight { get; set; }
    }
}
