/*
 * Emergency power supply test response. Passed is a plain bool here, so it is always true or
 * false, and FarmId, IsObsolete and IsDeleted are added.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface IEmergencyPowerSupplyTestResponseData : IBaseResponseData
    {
        Guid FarmId { get; set; }
        Guid Id { get; set; }
        bool IsDeleted { get; set; }
        bool IsObsolete { get; set; }
        Guid LocationId { get; set; }
        long ActivityTick { get; set; }
        bool Passed { get; set; }
        string Comment { get; set; }
    }
}
