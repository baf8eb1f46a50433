using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Organization
{
    /// <summary>
    /// Field rules for a user's membership in an organisation; the organisation, the user type and
    /// the email must all be present.
    /// </summary>
    public class OrganizationUserObjectInfo
    {
        public virtual ObjectPropMetadata OrganizationId => new ObjectPropMetadata(mandatory: true);
        public virtual ObjectPropMetadata UserType => new ObjectPropMetadata(mandatory: true);
        /// <summary>
        /// Email is mandatory here, while first and last name may stay empty.
        /// </summary>
        public virtual StringPropMetadata Email => new StringPropMetadata(mandatory: true, maxLength: 100);
        public virtual StringPropMetadata FirstName => new StringPropMetadata(mandatory: false, maxLength: 100);
        public virtual StringPropMetadata LastName => new StringPropMetadata(mandatory: false, maxLength: 100);
    }
}
