using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Permission;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.Main.Organization.V1
{
    /// <summary>
    /// The requested data for creating or modifying organization user entity.
    /// </summary>
    public interface IOrganizationUserRequestData : IBaseSyncRequestData
    {
        /// <summary>
        /// Gets or sets the id of organization user. If it is null this work as creating operation.
        /// Otherwise this is works as modifying operation.
        /// </summary>
        Guid? Id { get; set; }

        /// <summary>
        /// Gets or sets the identifier of organization.
        /// </summary>
        Guid? OrganizationId { get; set; }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        string Email { get; set; }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        string LastName { get; set; }

        /// <summary>
        /// Gets or sets the type of the user.
        /// </summary>
        UserType? UserType { get; set; }
    }

    /// <summary>
    /// The organization user data.
    /// </summary>
    public interface IOrganizationUserResponseData : IBaseResponseData
    {
        /// <summary>
        /// Gets or sets the id of organization user.
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the id of the organization.
        /// </summary>
        Guid OrganizationId { get; set; }

        /// <summary>
        /// Gets or sets the identifier of user.
        /// </summary>
        Guid? UserId { get; set; }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        string Email { get; set; }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        string LastName { get; set; }

        /// <summary>
        /// Gets or sets the phone.
        /// </summary>
        string Phone { get; set; }

        /// <summary>
        /// Gets or sets the fax.
        /// </summary>
        string Fax { get; set; }

        /// <summary>
        /// Gets or sets the type of the user.
        /// </summary>
        UserType UserType { get; set; }

        /// <summary>
        /// Gets or sets the status of the user.
        /// </summary>
        UserStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the email delivery status.
        /// </summary>
        EmailDeliveryStatus? EmailDeliveryStatus { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is deleted.
        /// </summary>
        bool IsDeleted { get; set; }
    }
}
