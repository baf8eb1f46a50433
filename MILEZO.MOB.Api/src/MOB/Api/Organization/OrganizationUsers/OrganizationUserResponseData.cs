/*
 * Holds one organization user as the service returns it, implementing
 * IOrganizationUserResponseData on top of BaseResponseDto. Id, OrganizationId, UserType and Status
 * are non-nullable here, while the request type makes its matching fields nullable. An unset value
 * therefore reads as Guid.Empty or the enum default rather than null. The explicit interface
 * members keep no storage of their own and read and write the base DTO's values, so the interface
 * view and the base class always agree.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Organization.V1;
using System;

namespace MILEZO.MOB.Api.Organization.OrganizationUsers
{
    /// <summary>
    /// UserId is nullable, so an organization user may have no linked user account.
    /// EmailDeliveryStatus may also be null.
    /// </summary>
    public class OrganizationUserResponseData
        : BaseResponseDto
        , IOrganizationUserResponseData
    {
        #region IDataObject Members

        /// <summary>
        /// Non-nullable, so a record with no id reads as Guid.Empty rather than null.
        /// </summary>
        public System.Guid Id { get; set; }

        #endregion

        #region IOrganizationUserResponseData Members

        public System.Guid OrganizationId { get; set; }
        public System.Guid? UserId { get; set; }
       
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public UserType UserType { get; set; }
        public UserStatus Status { get; set; }
        public EmailDeliveryStatus? EmailDeliveryStatus { get; set; }
        #endregion

        /// <summary>
        /// IsDeleted and the audit fields forward to the base DTO.
        /// </summary>
        bool IOrganizationUserResponseData.IsDeleted
        {
            // This is an explicit implementation, so it is reached only through an
            // IOrganizationUserResponseData reference. The value itself lives in the base DTO.
            get { return base.IsDeleted; }
            set { base.IsDeleted = value; }
        }

        /// <summary>
        /// Setting Ctime through IBaseResponseData changes the same value the base class holds,
        /// because nothing is copied.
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
