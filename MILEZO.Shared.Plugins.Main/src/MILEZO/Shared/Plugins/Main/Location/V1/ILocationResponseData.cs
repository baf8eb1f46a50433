/*
 * Location response. Id, FarmId, ParentId, Priority, LocationType and ProductionType are
 * non-nullable, even though ParentId is nullable in the request. EquipmentType and the
 * response-only DeviceId may be null.
 */
using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.Main.Location.V1
{
    public interface ILocationResponseData : IBaseResponseData
    {
        Guid Id { get; set; }
        string Name { get; set; }
        Guid FarmId { get; set; }
        Guid ParentId { get; set; }        
        int Priority { get; set; }
        LocationType LocationType { get; set; }
        ProductionType ProductionType { get; set; }
        EquipmentType? EquipmentType { get; set; }
        bool IsDeleted { get; set; }
        Guid? DeviceId { get; set; }
    }
}
