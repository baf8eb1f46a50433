/*
 * Data object for one access right record returned by the server. It carries the record's own
 * identifiers and access type. It also exposes the audit fields it inherits from BaseResponseDto
 * through two shared interfaces.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.AccessRight.V1;

namespace MILEZO.MOB.Api.AccessRights
{
    public class AccessRightResponseData : 
        BaseResponseDto, 
        IAccessRightResponseData
    {
        public Guid Id { get; set; }

        public AccessType AccessType { get; set; }

        public Guid OrgUserId { get; set; }

        /// <summary>
        /// Nullable, so a record may come back with no context.
        /// </summary>
        public Guid? ContextId { get; set; }

        /// <summary>
        /// Nullable, like ContextId; callers must handle a missing role.
        /// </summary>
        public Guid? AccessRole { get; set; }

        #region IAccessRightResponseData Implementation

        /// <summary>
        /// Explicit implementation that forwards to the inherited IsDeleted, so the interface and
        /// the class read and write one value.
        /// </summary>
        bool IAccessRightResponseData.IsDeleted
        {
            get => IsDeleted;
            set => IsDeleted = value;
        }

        #endregion

        #region IBaseResponseData Implementation

        /// <summary>
        /// Each IBaseResponseData member below forwards to the inherited property of the same name,
        /// so no separate copy exists.
        /// </summary>
        long IBaseResponseData.Ctime
        {
            get => Ctime;
            set => Ctime = value;
        }

        long IBaseResponseData.Mtime
        {
            get => Mtime;
            set => Mtime = value;
        }

        Guid IBaseResponseData.Cby
        {
            get => Cby;
            set => Cby = value;
        }

        Guid IBaseResponseData.Mby
        {
            get => Mby;
            set => Mby = value;
        }

        #endregion
    }
}
