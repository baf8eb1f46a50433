/*
 * One entry of a dead-bird record: a DeathReason paired with the number of birds that died for it.
 */
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.DeadBird;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Inputs.Raw.DeadBirds
{
    public class LayerCommercialDeadAnimalValue : ILayerDeadAnimalValue
    {
        public DeathReason DeathReason { get; set; }
        public int DeathCount { get; set; }
    }
}
