/*
 * Describes a silo as metadata for a farm reference, a name, and three numeric entries: capacity,
 * warning amount and priority.
 */
using System;

using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Silo
{
    public class SiloObjectInfo
    {
        public virtual ObjectPropMetadata FarmId => new ObjectPropMetadata(true);

        public virtual StringPropMetadata Name => new StringPropMetadata(true, 100);

        public virtual NumericPropMetadata Capacity => new NumericPropMetadata(false, 0, 9999999);

        public virtual NumericPropMetadata WarningAmount => new NumericPropMetadata(false, 0, 9999999);

        /// <summary>
        /// Priority's upper bound is Int32.MaxValue, which is why System is imported. The other
        /// bounds here are literal 9999999.
        /// </summary>
        public virtual NumericPropMetadata Priority => new NumericPropMetadata(false, 0, Int32.MaxValue);
    }
}
