/*
 * Contract for one permission: its code, label, whether it can be set, the resource paths it
 * covers and the access levels it allows.
 */
using System.Collections.Generic;

namespace MILEZO.Shared.Core.Permission
{
    public interface IPermissionInfo
    {
        int Code { get; set; }
        string Description { get; set; }
        bool CanSet { get; set; }
        IEnumerable<string> ResourceIds { get; set; }
        IEnumerable<AccessLevel> Accesses { get; set; }
    }
}
