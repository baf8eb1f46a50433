/*
 * Sample farm request on top of the base sync fields. Unlike most request shapes here, Id,
 * OrganizationId and ProductionType are non-nullable.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.Main.FarmSampleRequest.V1
{
    public interface IFarmSampleRequestRequestDto : IBaseSyncRequestData
    {
        Guid Id { get; set; }
        Guid OrganizationId { get; set; }
        string TimezoneId { get; set; }
        ProductionType ProductionType { get; set; }
    }
}
