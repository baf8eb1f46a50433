/*
 * Feed supplier response: the request's fields, with Id, FarmId and the three boolean settings
 * non-nullable. The order amounts stay nullable, and an IsDeleted flag is added.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.FeedSupplier.V1
{
    public interface IFeedSupplierResponseData : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid FarmId { get; set; }
        string Name { get; set; }
        string Street { get; set; }
        string PostalCode { get; set; }
        string City { get; set; }
        string Region { get; set; }
        string Country { get; set; }
        /// <summary>
        /// Phone comes before ContactPerson here, the reverse of the request's order. Interface
        /// members are matched by name, so this order does not affect implementations.
        /// </summary>
        string Phone { get; set; }
        string ContactPerson { get; set; }
        string Email { get; set; }
        string Fax { get; set; }
        Guid? FMSupplierId { get; set; }
        string CustomerNumber { get; set; }
        string CooperativeNumber { get; set; }
        bool SelfProduced { get; set; }
        bool EnableFeedOrder { get; set; }
        string FarmNumber { get; set; }
        decimal? MinOrderAmount { get; set; }
        decimal? MaxOrderAmount { get; set; }
        bool IsDeleted { get; set; }
        bool AutoAccept { get; set; }
    }
}
