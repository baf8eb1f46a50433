/*
 * Holds one role as the service returns it, with its permissions as an enumerable of
 * RolePermission, and implements IRoleResponseData over BaseResponseDto. Id and OrganizationId are
 * non-nullable here, while the request type allows both to be null. IsDeleted and the audit
 * members are explicit interface implementations that delegate to the base DTO, so they add no
 * storage of their own.
 */
using System.Collections.Generic;

using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Role.V1;

namespace MILEZO.MOB.Api.Roles
{
    /// <summary>
    /// Role responses forward only IsDeleted. They have no obsolete flag.
    /// </summary>
    public class RoleResponseData
        : BaseResponseDto
        , IRoleResponseData
    {
        #region IDataObject Members

        public System.Guid Id { get; set; }

        #endregion

        #region IRoleResponseData Members

        public System.Guid OrganizationId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Nothing here sets this, so it stays null unless it is assigned.
        /// </summary>
        public IEnumerable<RolePermission> Permissions { get; set; }

        #endregion

        bool IRoleResponseData.IsDeleted
        {
            get { return base.IsDeleted; }
            set { base.IsDeleted = value; }
        }

        /// <summary>
        /// Audit fields forward to the base DTO.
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
