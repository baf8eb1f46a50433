/*
 * V1 egg-count metadata sets the EggClassification and EggCount flags to true and raises
 * EggCount's lower bound from 0 to 1.
 */
namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.EggCount
{
    using MILEZO.Shared.Core.Metadata;

    public class LayerEggCountObjectInfoV1 : LayerEggCountObjectInfo
    {
        public override ObjectPropMetadata EggClassification => new ObjectPropMetadata(true);
        public override NumericPropMetadata EggCount => new NumericPropMetadata(true, 1, 999999);
    }
}
