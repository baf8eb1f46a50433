/*
 * Sample farm response: the request's organization, timezone and production type, plus a FarmId, a
 * DemoRequestType and a DemoRequestStatus.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using System;

namespace MILEZO.Shared.Plugins.Main.FarmSampleRequest.V1
{
    public interface IFarmSampleRequestResponseDto : IBaseResponseData
    {
        Guid Id { get; set; }
        Guid OrganizationId { get; set; }
        Guid FarmId { get; set; }
        string TimezoneId { get; set; }
        ProductionType ProductionType { get; set; }
        DemoRequestType Type { get; set; }
        DemoRequestStatus Status { get; set; }
    }
}
