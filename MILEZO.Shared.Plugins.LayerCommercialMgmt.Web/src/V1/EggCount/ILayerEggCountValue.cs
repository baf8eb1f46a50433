/*
 * One egg-count line item: an EggClassification enum value paired with its count.
 */
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.EggCount
{
    public interface ILayerEggCountValue
    {
        EggClassification EggClassification { get; set; }
        int EggCount { get; set; }
    }
}
