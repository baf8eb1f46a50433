using System.Collections.Generic;

namespace MILEZO.Shared.Core.Permission
{
    /// <summary>
    /// Describes one permission by its numeric code, the resources it covers and the access levels
    /// it allows.
    /// </summary>
    public interface IPermissionInfo
    {
        /// <summary>
        /// A numeric code that identifies the permission.
        /// </summary>
        int Code { get; set; }

        string Description { get; set; }

        bool CanSet { get; set; }

        IEnumerable<string> ResourceIds { get; set; }

        /// <summary>
        /// Lists the AccessLevel values allowed for this permission.
        /// </summary>
        IEnumerable<AccessLevel> Accesses { get; set; }
    }
}
