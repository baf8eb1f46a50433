/*
 * Column metadata for a farm. Four columns pass the flag true: OrganizationId, Name, FarmType and
 * TimezoneId, and the other ten pass false. Every getter returns a new object per read and is
 * virtual, though FarmObjectInfoV1 overrides none of them.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Farm
{
    #region Based Metadata Class

    public class FarmObjectInfo
    {
        #region Columns

        public virtual ObjectPropMetadata OrganizationId { get { return new ObjectPropMetadata(true); } }

        public virtual StringPropMetadata Name { get { return new StringPropMetadata(true, 100); } }

        public virtual ObjectPropMetadata FarmType { get { return new ObjectPropMetadata(true); } }

        public virtual StringPropMetadata RegisterId1 { get { return new StringPropMetadata(false, 25); } }

        public virtual StringPropMetadata RegisterId2 { get { return new StringPropMetadata(false, 25); } }

        public virtual ObjectPropMetadata TimezoneId { get { return new ObjectPropMetadata(true); } }

        /// <summary>
        /// These address columns use the same flags and numbers as FeedSupplierObjectInfo,
        /// GasServiceObjectInfo and InternetServiceObjectInfo: 50, 20, 50 and 50, followed by an
        /// object Country.
        /// </summary>
        public virtual StringPropMetadata Street { get { return new StringPropMetadata(false, 50); } }

        public virtual StringPropMetadata PostalCode { get { return new StringPropMetadata(false, 20); } }

        public virtual StringPropMetadata City { get { return new StringPropMetadata(false, 50); } }

        public virtual StringPropMetadata Region { get { return new StringPropMetadata(false, 50); } }

        public virtual ObjectPropMetadata Country { get { return new ObjectPropMetadata(false); } }

        /// <summary>
        /// Priority passes 0 and int.MaxValue, the largest value an int can hold.
        /// </summary>
        public virtual NumericPropMetadata Priority { get { return new NumericPropMetadata(false, 0, int.MaxValue); } }

        public virtual ObjectPropMetadata WaterSource { get { return new ObjectPropMetadata(false); } }

        public virtual ObjectPropMetadata ContactPersonId { get { return new ObjectPropMetadata(false); } }

        #endregion
    }
    #endregion
}
