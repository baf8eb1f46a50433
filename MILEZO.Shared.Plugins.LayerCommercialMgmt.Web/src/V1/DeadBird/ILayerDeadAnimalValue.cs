/*
 * One dead-bird line item: a DeathReason enum value paired with its count.
 */
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.DeadBird
{
    public interface ILayerDeadAnimalValue
    {
        DeathReason DeathReason { get; set; }
        int DeathCount { get; set; }
    }
}
