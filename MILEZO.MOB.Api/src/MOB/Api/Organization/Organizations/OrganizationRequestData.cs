using System;
using MILEZO.MOB.Api.Data;

namespace MILEZO.MOB.Api.Organization.Organizations
{
    /// <summary>
    /// Identity and contact fields of an organization; like the response it has no FarmId.
    /// </summary>
    public class OrganizationRequestData : BaseSyncRequestData
    {
        public Guid? Id { get; set; }
        public string Name { get; set; }
        public string Street { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string Region { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Fax { get; set; }
        public string RegisterId { get; set; }
        public string CurrencySymbol { get; set; }
    }
}
