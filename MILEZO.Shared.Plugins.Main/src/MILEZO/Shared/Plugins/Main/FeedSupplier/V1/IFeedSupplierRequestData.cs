/*
 * Feed supplier request on top of the base sync fields: address and contact strings, customer,
 * cooperative and farm numbers, and ordering settings. Every value-typed member is nullable, so
 * each can be left without a value.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.FeedSupplier.V1
{
    public interface IFeedSupplierRequestData : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? FarmId { get; set; }
        string Name { get; set; }
        string Street { get; set; }
        string PostalCode { get; set; }
        string City { get; set; }
        string Region { get; set; }
        string Country { get; set; }
        string ContactPerson { get; set; }
        string Phone { get; set; }
        string Email { get; set; }
        string Fax { get; set; }
        Guid? FMSupplierId { get; set; }
        string CustomerNumber { get; set; }
        string CooperativeNumber { get; set; }
        /// <summary>
        /// These flags are bool? here but plain bool in the response.
        /// </summary>
        bool? SelfProduced { get; set; }
        bool? EnableFeedOrder { get; set; }
        string FarmNumber { get; set; }
        decimal? MinOrderAmount { get; set; }
        decimal? MaxOrderAmount { get; set; }
        bool? AutoAccept { get; set; }
    }
}
