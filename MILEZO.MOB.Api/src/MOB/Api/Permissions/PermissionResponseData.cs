/*
 * Permission record returned by PermissionApi. Its own members hold type, context id, code and
 * access level. IsDeleted and the creation and modification stamps are implemented explicitly, so
 * reads and writes through IPermissionResponseData or IBaseResponseData land on the same
 * base-class values.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Permission;
using MILEZO.Shared.Plugins.Main.Role.V1;


namespace MILEZO.MOB.Api.Permissions
{
    public class PermissionResponseData
        : BaseResponseDto
        , IPermissionResponseData
    {
        public int Type { get; set; }

        public System.Guid ContextId { get; set; }

        public int Code { get; set; }

        public AccessLevel AccessLevel { get; set; }

        bool IPermissionResponseData.IsDeleted
        {
            get { return base.IsDeleted; }
            set { base.IsDeleted = value; }
        }

        /// <summary>
        /// The four IBaseResponseData stamps follow the same pattern, so the base class keeps the
        /// single copy of each.
        /// </summary>
        long IBaseResponseData.Ctime
        {
            get { return base.Ctime; }
            set { base.Ctime = value; }
        }

        long IBaseResponseData.Mtime
        {
            get { return base.Mtime; }
            set { base.Mtime = value; }
        }

        System.Guid IBaseResponseData.Cby
        {
            get { return base.Cby; }
            set { base.Cby = value; }
        }

        System.Guid IBaseResponseData.Mby
        {
            get { return base.Mby; }
            set { base.Mby = value; }
        }
    }
}
