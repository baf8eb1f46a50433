/*
 * Column metadata for a feed supplier, covering contact and address columns followed by ordering
 * settings. Only FarmId and Name pass the flag true, and the other eighteen pass false. Three
 * columns use BooleanPropMetadata, and the two order amounts share the same numbers. Each getter
 * is virtual and returns a new object per read.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.FeedSupplier
{
    #region Based Metadata Class

    public class FeedSupplierObjectInfo
    {
        #region Columns

        public virtual ObjectPropMetadata FarmId { get { return new ObjectPropMetadata(true); } }

        public virtual StringPropMetadata Name { get { return new StringPropMetadata(true, 100); } }

        /// <summary>
        /// Street through Fax match GasServiceObjectInfo and InternetServiceObjectInfo column for
        /// column.
        /// </summary>
        public virtual StringPropMetadata Street { get { return new StringPropMetadata(false, 50); } }

        public virtual StringPropMetadata PostalCode { get { return new StringPropMetadata(false, 20); } }

        public virtual StringPropMetadata City { get { return new StringPropMetadata(false, 50); } }

        public virtual StringPropMetadata Region { get { return new StringPropMetadata(false, 50); } }

        public virtual ObjectPropMetadata Country { get { return new ObjectPropMetadata(false); } }

        public virtual StringPropMetadata ContactPerson { get { return new StringPropMetadata(false, 100); } }

        public virtual StringPropMetadata Email { get { return new StringPropMetadata(false, 100); } }

        public virtual StringPropMetadata Phone { get { return new StringPropMetadata(false, 40); } }

        public virtual StringPropMetadata Fax { get { return new StringPropMetadata(false, 40); } }

        /// <summary>
        /// SelfProduced, EnableFeedOrder and AutoAccept take only the flag, false, and no numbers.
        /// </summary>
        public virtual BooleanPropMetadata SelfProduced { get { return new BooleanPropMetadata(false); } }

        /// <summary>
        /// FMSupplierId is an ObjectPropMetadata with the flag false, like Country.
        /// </summary>
        public virtual ObjectPropMetadata FMSupplierId { get { return new ObjectPropMetadata(false); } }

        public virtual StringPropMetadata CustomerNumber { get { return new StringPropMetadata(false, 50); } }

        public virtual StringPropMetadata CooperativeNumber { get { return new StringPropMetadata(false, 50); } }

        public virtual BooleanPropMetadata EnableFeedOrder { get { return new BooleanPropMetadata(false); } }

        public virtual StringPropMetadata FarmNumber { get { return new StringPropMetadata(false, 50); } }

        /// <summary>
        /// Both order amounts pass 0 and 9999999, seven nines, with the flag false.
        /// </summary>
        public virtual NumericPropMetadata MinOrderAmount { get { return new NumericPropMetadata(false, 0, 9999999); } }

        public virtual NumericPropMetadata MaxOrderAmount { get { return new NumericPropMetadata(false, 0, 9999999); } }

        public virtual BooleanPropMetadata AutoAccept { get { return new BooleanPropMetadata(false); } }

        #endregion

    }
    #endregion
}
