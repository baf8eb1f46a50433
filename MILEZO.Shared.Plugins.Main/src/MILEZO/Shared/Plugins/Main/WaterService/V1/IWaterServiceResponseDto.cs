/*
 * Water service contact read back in a response: its ids, a name, a postal address, contact
 * details and an IsDeleted flag.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.WaterService.V1
{
    /// <summary>
    /// Water service as returned.
    /// </summary>
    public interface IWaterServiceResponseDto : IBaseResponseData
    {
        /// <summary>
        /// Member order and types match the power service response form one for one.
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
