/*
 * Farm request on top of the base sync fields: address strings, two register ids, a timezone id
 * and a contact person id, with FarmType, Priority and WaterSource nullable.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.Main.Farm.V1
{
    public interface IFarmRequestData: IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? OrganizationId { get; set; }
        string Name { get; set; }
        FarmType? FarmType { get; set; }
        string RegisterId1 { get; set; }
        string RegisterId2 { get; set; }
        string TimezoneId { get; set; }
        string Street { get; set; }
        string PostalCode { get; set; }
        string City { get; set; }
        string Region { get; set; }
        /// <summary>
        /// Country is a plain string here, whereas the animal catcher and supplier metadata
        /// describe Country as an object property.
        /// </summary>
        string Country { get; set; }
        /// <summary>
        /// Nullable so a request can omit it; the response always carries an int.
        /// </summary>
        int? Priority { get; set; }
        WaterSource? WaterSource { get; set; }
        Guid? ContactPersonId { get; set; }
    }
}
