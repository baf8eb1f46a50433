/*
 * Builds property metadata for an egg-count record. Each virtual getter creates a fresh metadata
 * object on every access, and the V1 subclass overrides EggClassification and EggCount to set
 * their flag to true.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.LayerCommercialMgmt.Web
{
    public class LayerEggCountObjectInfo
    {
        public virtual ObjectPropMetadata LocationId => new ObjectPropMetadata(true);
        public virtual ObjectPropMetadata MoveInId => new ObjectPropMetadata(true);
        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(true);
        public virtual ObjectPropMetadata EggClassification => new ObjectPropMetadata(false);
        public virtual NumericPropMetadata EggCount => new NumericPropMetadata(false, 0, 999999);
    }
}
