/*
 * Response shape for one permission entry, carrying an integer type and code, a context id, an
 * access level and a deletion flag.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Permission;
using System;

namespace MILEZO.Shared.Plugins.Main.Role.V1
{
    public interface IPermissionResponseData : IBaseResponseData
    {
        int Type { get; set; }
        Guid ContextId { get; set; }
        int Code { get; set; }
        AccessLevel AccessLevel { get; set; }
        bool IsDeleted { get; set; }
    }
}
