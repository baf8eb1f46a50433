using System;
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.Main.FeedSupplier.V1;

namespace MILEZO.MOB.Api.Masterdata.FeedSuppliers
{
    /// <summary>
    /// Sync payload for a feed supplier, with the address fields and the feed order settings. Every
    /// field is nullable so a request can leave out any value it does not set.
    /// </summary>
    public class FeedSupplierRequestData : BaseSyncRequestData, IFeedSupplierRequestData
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

        public Guid? FMSupplierId { get; set; }
        public string CustomerNumber { get; set; }
        public string CooperativeNumber { get; set; }
        public bool? SelfProduced { get; set; }
        public bool? EnableFeedOrder { get; set; }
        public string FarmNumber { get; set; }
        public decimal? MinOrderAmount { get; set; }
        public decimal? MaxOrderAmount { get; set; }
        public bool? AutoAccept { get; set; }
    }
}
