/*
 * V1 dead-bird metadata sets the DeathReason and DeathCount flags to true and raises DeathCount's
 * lower bound from 0 to 1.
 */
namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.DeadBird
{
    using MILEZO.Shared.Core.Metadata;

    public class LayerDeadBirdObjectInfoV1 : LayerDeadBirdObjectInfo
    {
        public override ObjectPropMetadata DeathReason => new ObjectPropMetadata(true);
        public override NumericPropMetadata DeathCount => new NumericPropMetadata(true, 1, 999999);
    }
}
