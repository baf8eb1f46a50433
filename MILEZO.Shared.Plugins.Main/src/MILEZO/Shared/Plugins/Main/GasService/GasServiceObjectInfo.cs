/*
 * Column metadata for a gas service record. FarmId and Name pass the flag true, and the nine
 * address and contact columns pass false. The layout is identical to InternetServiceObjectInfo and
 * to the first eleven columns of FeedSupplierObjectInfo.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.GasService
{
    #region Based Metadata Class

    public class GasServiceObjectInfo
    {
        #region Columns

        public virtual ObjectPropMetadata FarmId { get { return new ObjectPropMetadata(true); } }

        public virtual StringPropMetadata Name { get { return new StringPropMetadata(true, 100); } }

        public virtual StringPropMetadata Street { get { return new StringPropMetadata(false, 50); } }

        public virtual StringPropMetadata PostalCode { get { return new StringPropMetadata(false, 20); } }

        public virtual StringPropMetadata City { get { return new StringPropMetadata(false, 50); } }

        public virtual StringPropMetadata Region { get { return new StringPropMetadata(false, 50); } }

        public virtual ObjectPropMetadata Country { get { return new ObjectPropMetadata(false); } }

        /// <summary>
        /// ContactPerson is a StringPropMetadata with 100 here, not an ObjectPropMetadata like
        /// FarmObjectInfo's ContactPersonId.
        /// </summary>
        public virtual StringPropMetadata ContactPerson { get { return new StringPropMetadata(false, 100); } }

        public virtual StringPropMetadata Email { get { return new StringPropMetadata(false, 100); } }

        public virtual StringPropMetadata Phone { get { return new StringPropMetadata(false, 40); } }

        public virtual StringPropMetadata Fax { get { return new StringPropMetadata(false, 40); } }


        #endregion

    }
    #endregion
}
