/*
 * Farm response: it mirrors the request, with Id, OrganizationId, FarmType and Priority
 * non-nullable, and it adds a Code, a HasDevice flag and a deletion flag.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.Main.Farm.V1
{
    public interface IFarmResponseData: IBaseResponseData
    {
        Guid Id { get; set; }
        Guid OrganizationId { get; set; }
        string Name { get; set; }
        FarmType FarmType { get; set; }
        string RegisterId1 { get; set; }
        string RegisterId2 { get; set; }
        string TimezoneId { get; set; }
        string Street { get; set; }
        string PostalCode { get; set; }
        string City { get; set; }
        string Region { get; set; }
        string Country { get; set; }
        int Priority { get; set; }
        /// <summary>
        /// WaterSource stays nullable in the response, unlike FarmType and Priority.
        /// </summary>
        WaterSource? WaterSource { get; set; }
        string Code { get; set; }
        Guid? ContactPersonId { get; set; }
        bool HasDevice { get; set; }
        bool IsDeleted { get; set; }
    }
}
