/*
 * Response shape for a role; unlike the request, Id and OrganizationId are non-nullable here, and
 * IsDeleted carries a deletion flag.
 */
using MILEZO.Shared.Core.Data;
using System;
using System.Collections.Generic;

namespace MILEZO.Shared.Plugins.Main.Role.V1
{
    public interface IRoleResponseData : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid OrganizationId { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        IEnumerable<RolePermission> Permissions { get; set; }
        bool IsDeleted { get; set; }
    }
}
