/*
 * Alarm request: optional id, farm id and activity tick plus a description, on top of the base
 * sync fields.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Farm.V1
{
    public interface IAlarmRequestData : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? FarmId { get; set; }
        string Description { get; set; }
        long? ActivityTick { get; set; }
    }
}
