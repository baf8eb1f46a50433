/*
 * Plain settable implementation of IPermissionInfo, used for every entry in the Permissions list.
 */
using System.Collections.Generic;

namespace MILEZO.Shared.Core.Permission
{
    public class PermissionInfo : IPermissionInfo
    {
        public int Code { get; set; }

        public string Description { get; set; }

        public bool CanSet { get; set; }

        public IEnumerable<string> ResourceIds { get; set; }

        public IEnumerable<AccessLevel> Accesses { get; set; }
    }
}
