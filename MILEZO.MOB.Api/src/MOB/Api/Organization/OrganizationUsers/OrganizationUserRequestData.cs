/*
 * Payload type that OrganizationUserApi pairs with its resource path. Every member is nullable, so
 * a field left unset stays null instead of holding a value such as an empty Guid. The remaining
 * fields come from BaseSyncRequestData.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Organization.V1;
using System;
namespace MILEZO.MOB.Api.Organization.OrganizationUsers
{
    public class OrganizationUserRequestData
        : BaseSyncRequestData
        , IOrganizationUserRequestData
    {
        #region IDataObject Members

        public System.Guid? Id { get; set; }

        #endregion

        #region IOrganizationUserRequestData Members

        public System.Guid? OrganizationId { get; set; }
    
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public UserType? UserType { get; set; }
        #endregion
    }
}
