/*
 * Request shape for a location. Every field is nullable, including ParentId, Priority and the
 * LocationType, ProductionType and EquipmentType enums. Unlike the response, it carries no
 * DeviceId.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface ILocationRequestData : IBaseSyncRequestData
    {
        Guid? Id { get; set; }
        string Name { get; set; }
        Guid? FarmId { get; set; }
        Guid? ParentId { get; set; }
        int? Priority { get; set; }
        LocationType? LocationType { get; set; }
        ProductionType? ProductionType { get; set; }
        EquipmentType? EquipmentType { get; set; }
    }
}
