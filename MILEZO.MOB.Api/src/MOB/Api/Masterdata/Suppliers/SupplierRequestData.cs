using System;
using MILEZO.MOB.Api.Data;

namespace MILEZO.MOB.Api.Masterdata.Suppliers
{
    /// <summary>
    /// Sync payload for a supplier. Id and FarmId are nullable so a request can leave them unset.
    /// </summary>
    public class SupplierRequestData : BaseSyncRequestData
    {
        public Guid? Id { get; set; }
        public Guid? FarmId { get; set; }

        public string Name { get; set; }
        public string Street { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string Region { get; set; }
        public string Country { get; set; }

        public string ContactPerson { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Fax { get; set; }
    }
}
