/*
 * Service provider read back in a response: its id and farm id, a name, a postal address, a
 * contact person with phone, email and fax, and an IsDeleted flag.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.ServiceProvider.V1
{
    /// <summary>
    /// Service provider as returned.
    /// </summary>
    public interface IServiceProviderResponseData : IBaseResponseData
    {
        /// <summary>
        /// Id and FarmId are plain Guid values, so neither can be null in a received record.
        /// </summary>
        Guid Id { get; set; }
        Guid FarmId { get; set; }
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
        bool IsDeleted { get; set; }
    }
}
