/*
 * Organization read back in a response: a name, postal address, phone, email and fax, with
 * RegisterId, CurrencySymbol and an IsDeleted flag.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Organization.V1
{
    /// <summary>
    /// Organization as returned.
    /// </summary>
    public interface IOrganizationResponseData : IBaseResponseData
    {
        Guid Id { get; set; }
        string Name { get; set; }
        string Street { get; set; }
        string PostalCode { get; set; }
        string City { get; set; }
        string Region { get; set; }
        string Country { get; set; }
        string Phone { get; set; }
        string Email { get; set; }
        string Fax { get; set; }
        /// <summary>
        /// Unlike the catcher, supplier and service response forms, there is no FarmId or
        /// ContactPerson; these two strings stand in their place.
        /// </summary>
        string RegisterId { get; set; }
        string CurrencySymbol { get; set; }
        bool IsDeleted { get; set; }
    }
}
