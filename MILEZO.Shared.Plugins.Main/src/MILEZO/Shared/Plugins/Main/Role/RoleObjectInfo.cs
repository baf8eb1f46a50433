/*
 * Describes a role as metadata for an organization reference, a name, a description and a
 * permissions entry. Organization and permissions pass true, and description passes false.
 */
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.Shared.Plugins.Main.Role
{
    public class RoleObjectInfo
    {
        public virtual ObjectPropMetadata OrganizationId => new ObjectPropMetadata(true);

        public virtual StringPropMetadata Name => new StringPropMetadata(true, 100);

        public virtual StringPropMetadata Description => new StringPropMetadata(false, 250);

        public virtual ObjectPropMetadata Permissions => new ObjectPropMetadata(true);
    }
}
