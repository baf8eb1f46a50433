/*
 * Column metadata for an internet service record, identical in columns, flags and numbers to
 * GasServiceObjectInfo. FarmId and Name pass true, the address and contact columns pass false, and
 * each getter builds a new object per read.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.InternetService
{
    #region Based Metadata Class

    public class InternetServiceObjectInfo
    {
        #region Columns

        public virtual ObjectPropMetadata FarmId { get { return new ObjectPropMetadata(true); } }

        public virtual StringPropMetadata Name { get { return new StringPropMetadata(true, 100); } }

        public virtual StringPropMetadata Street { get { return new StringPropMetadata(false, 50); } }

        public virtual StringPropMetadata PostalCode { get { return new StringPropMetadata(false, 20); } }

        public virtual StringPropMetadata City { get { return new StringPropMetadata(false, 50); } }

        public virtual StringPropMetadata Region { get { return new StringPropMetadata(false, 50); } }

        /// <summary>
        /// Country is an ObjectPropMetadata rather than a string, matching the Country column of
        /// FarmObjectInfo and the supplier records.
        /// </summary>
        public virtual ObjectPropMetadata Country { get { return new ObjectPropMetadata(false); } }

        public virtual StringPropMetadata ContactPerson { get { return new StringPropMetadata(false, 100); } }

        public virtual StringPropMetadata Email { get { return new StringPropMetadata(false, 100); } }

        public virtual StringPropMetadata Phone { get { return new StringPropMetadata(false, 40); } }

        public virtual StringPropMetadata Fax { get { return new StringPropMetadata(false, 40); } }


        #endregion

    }
    #endregion
}
