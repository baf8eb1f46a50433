/*
 * Describes a silo feed delivery as metadata for the silo, the supplier and component references,
 * an amount, a supply number and an activity tick.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Silo
{
    public class SiloFeedDeliveryObjectInfo
    {
        public virtual ObjectPropMetadata SiloId => new ObjectPropMetadata(true);

        public virtual ObjectPropMetadata FeedSupplierId => new ObjectPropMetadata(true);

        public virtual ObjectPropMetadata ComponentId => new ObjectPropMetadata(true);

        /// <summary>
        /// Amount passes bounds of 0 and 9999999, the same as fill level, capacity and warning
        /// amount.
        /// </summary>
        public virtual NumericPropMetadata Amount => new NumericPropMetadata(true, 0, 9999999);

        public virtual StringPropMetadata SupplyNo => new StringPropMetadata(false, 50);

        public virtual TickPropMetadata ActivityTick => new TickPropMetadata(true);
    }
}
