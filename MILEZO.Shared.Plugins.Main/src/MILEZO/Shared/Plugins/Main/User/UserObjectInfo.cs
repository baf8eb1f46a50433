/*
 * Describes a user account as metadata for the email, password, names, culture, gender, phone, fax
 * and a subscription entry. Only email and password pass true, and all the rest pass false.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.User
{
    public class UserObjectInfo
    {
        public virtual StringPropMetadata Email => new StringPropMetadata(true, 100);

        /// <summary>
        /// Password uses object metadata with no length argument, unlike Email, which is string
        /// metadata with a length of 100.
        /// </summary>
        public virtual ObjectPropMetadata Password => new ObjectPropMetadata(true);

        public virtual StringPropMetadata FirstName => new StringPropMetadata(false, 100);

        public virtual StringPropMetadata LastName => new StringPropMetadata(false, 100);

        public virtual ObjectPropMetadata Culture => new ObjectPropMetadata(false);

        public virtual ObjectPropMetadata Gender => new ObjectPropMetadata(false);

        public virtual StringPropMetadata Phone => new StringPropMetadata(false, 40);

        public virtual StringPropMetadata Fax => new StringPropMetadata(false, 40);

        /// <summary>
        /// IsSubscribe is object metadata rather than numeric or string metadata, so it carries no
        /// bounds.
        /// </summary>
        public virtual ObjectPropMetadata IsSubscribe => new ObjectPropMetadata(false);
    }
}
