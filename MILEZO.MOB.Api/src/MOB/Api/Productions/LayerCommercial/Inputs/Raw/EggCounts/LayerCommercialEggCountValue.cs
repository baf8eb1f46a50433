/*
 * One line of an egg count: how many eggs fell into a given EggClassification.
 */
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.EggCount;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.EggCounts
{
    public class LayerCommercialEggCountValue : ILayerEggCountValue
    {
        public EggClassification EggClassification { get; set; }
        public int EggCount { get; set; }
    }
}
