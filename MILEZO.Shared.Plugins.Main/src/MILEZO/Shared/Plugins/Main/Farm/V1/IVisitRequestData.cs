/*
 * Visit request with an optional id, farm id and activity tick, a description, and the base sync
 * fields.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.Shared.Plugins.Main.Farm.V1
{
    public interface IVisitRequestData : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        Guid? FarmId { get; set; }
        string Description { get; set; }
        long? ActivityTick { get; set; }
    }
}
