/*
 * Emergency power supply test request; Passed is a bool?, so it can be true, false or null, and
 * every other field may be null too.
 */
using System;
using MILEZO.Shared.Core.Data;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface IEmergencyPowerSupplyTestRequestData : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? LocationId { get; set; }
        long? ActivityTick { get; set; }
        bool? Passed { get; set; }
        string Comment { get; set; }
    }
}
