/*
 * Response shape for one access right: the org user it applies to, its access type, an optional
 * context id and role id, and a deletion flag.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Attachment.V1;
using System;

namespace MILEZO.Shared.Plugins.Main.AccessRight.V1
{
    public interface IAccessRightResponseData : IBaseResponseData
    {
        Guid Id { get; set; }
        AccessType AccessType { get; set; }
        Guid OrgUserId { get; set; }
        Guid? ContextId { get; set; }
        Guid? AccessRole { get; set; }
        bool IsDeleted { get; set; }
    }
}
