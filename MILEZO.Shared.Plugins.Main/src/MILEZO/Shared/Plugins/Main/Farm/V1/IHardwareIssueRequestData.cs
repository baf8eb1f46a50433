/*
 * Hardware issue request; its members match the alarm, power failure and visit requests one for
 * one.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Farm.V1
{
    public interface IHardwareIssueRequestData : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? FarmId { get; set; }
        string Description { get; set; }
        long? ActivityTick { get; set; }
    }
}
