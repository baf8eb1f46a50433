/*
 * Column metadata for a support email. Only Email, SupportType and Description pass the flag true,
 * while the name, organization and phone columns pass false.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Email
{
    #region Based Metadata Class

    public class EmailObjectInfo
    {
        #region Columns

        public virtual StringPropMetadata FirstName { get { return new StringPropMetadata(false, 100); } }

        public virtual StringPropMetadata LastName { get { return new StringPropMetadata(false, 100); } }

        public virtual StringPropMetadata Organization { get { return new StringPropMetadata(false, 100); } }

        public virtual StringPropMetadata Email { get { return new StringPropMetadata(true, 100); } }

        public virtual StringPropMetadata Phone { get { return new StringPropMetadata(false, 40); } }

        public virtual ObjectPropMetadata SupportType { get { return new ObjectPropMetadata(true); } }

        /// <summary>
        /// Description passes 500 here, twice the 250 used by the Description columns of the farm
        /// and location records.
        /// </summary>
        public virtual StringPropMetadata Description { get { return new StringPropMetadata(true, 500); } }

        #endregion

    }
    #endregion
}
