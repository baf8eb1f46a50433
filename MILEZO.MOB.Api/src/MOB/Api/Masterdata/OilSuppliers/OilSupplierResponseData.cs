using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.MOB.Api.Masterdata.OilSuppliers
{
    /// <summary>
    /// Oil supplier record for a single farm; records marked IsDeleted are removed from the client
    /// during sync.
    /// </summary>
    public class OilSupplierResponseData : BaseResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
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
