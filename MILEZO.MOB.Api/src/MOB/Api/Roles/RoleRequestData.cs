/*
 * Payload for a role: nullable id and organization id, name, description and a sequence of
 * RolePermission entries, with the remaining fields from BaseSyncRequestData. Permissions is null
 * when left unset.
 */
using System.Collections.Generic;

using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Role.V1;

namespace MILEZO.MOB.Api.Roles
{
    public class RoleRequestData
        : BaseSyncRequestData
        , IRoleRequestData
    {
        #region IDataObject Members

        public System.Guid? Id { get; set; }

        #endregion

        #region IRoleRequestData Members

        public System.Guid? OrganizationId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public IEnumerable<RolePermission> Permissions { get; set; }

        #endregion
    }
}
