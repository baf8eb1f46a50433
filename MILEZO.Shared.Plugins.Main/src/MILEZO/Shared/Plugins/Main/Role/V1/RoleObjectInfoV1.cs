/*
 * Keeps role metadata unchanged for V1. It also defines RolePermission, a settable pair of an
 * integer code and an AccessLevel value.
 */
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Permission;

namespace MILEZO.Shared.Plugins.Main.Role.V1
{
    public class RoleObjectInfoV1 : RoleObjectInfo
    {
    }

    public class RolePermission
    {
        public int Code { get; set; }

        public AccessLevel AccessLevel { get; set; }
    }
}
