/*
 * Request contract for a role: nullable id, organization, name and description, plus a sequence of
 * RolePermission entries.
 */
using MILEZO.Shared.Core.Data;
using System;
using System.Collections.Generic;

namespace MILEZO.Shared.Plugins.Main.Role.V1
{
    public interface IRoleRequestData : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? OrganizationId { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        IEnumerable<RolePermission> Permissions { get; set; }
    }
}
