/*
 * Column metadata for a feed component, with a new metadata object built on each read. Five
 * columns carry the flag true and two carry false, and ComponentObjectInfoV1 overrides two of
 * these virtual getters.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Component
{
    #region Based Metadata Class

    public class ComponentObjectInfo
    {
        #region Columns

        public virtual ObjectPropMetadata FarmId { get { return new ObjectPropMetadata(true); } }

        public virtual StringPropMetadata Name { get { return new StringPropMetadata(true, 100); } }

        public virtual ObjectPropMetadata Category { get { return new ObjectPropMetadata(true); } }

        /// <summary>
        /// The base class passes 0 and 1 here. ComponentObjectInfoV1 replaces them with 0 and 100
        /// and the flag false.
        /// </summary>
        public virtual NumericPropMetadata PercentageOfWheat { get { return new NumericPropMetadata(true, 0, 1); } }

        public virtual ObjectPropMetadata Coccidiostat { get { return new ObjectPropMetadata(true); } }

        public virtual ObjectPropMetadata FeedSupplierId { get { return new ObjectPropMetadata(false); } }

        public virtual StringPropMetadata ProductNumber { get { return new StringPropMetadata(false, 50); } }

        #endregion

    }
    #endregion
}
