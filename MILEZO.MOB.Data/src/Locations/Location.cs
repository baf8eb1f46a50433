/*
 * Location is a farm-scoped record with an optional parent id, a priority and numeric type codes,
 * plus a copy constructor that builds a separate duplicate.
 */
using MILEZO.MOB.Common.Priority;
using MILEZO.MOB.Data.Model;
using MILEZO.Shared.Core;

namespace MILEZO.MOB.Data.Locations
{
    public class Location : BaseFarmModel, IPriorityData
    {
        public string Name { get; set; }

        public System.Guid? ParentId { get; set; }

        public int? Priority { get; set; }

        public int? LocationType { get; set; }

        public int? ProductionType { get; set; }
        
        public int? EquipmentType { get; set; }

        public string DeviceId { get; set; }

        public Location()
        {
        }

        /// <summary>
        /// Copies each own field and the farm and audit fields of the base model one by one; loc
        /// must not be null. The own fields are strings, a nullable Guid and nullable ints, so the
        /// copy shares no mutable state with loc through them.
        /// </summary>
        public Location(Location loc)
        {
            Id = loc.Id;
            Name = loc.Name;
            ParentId = loc.ParentId;
            Priority = loc.Priority;
            LocationType = loc.LocationType;
            ProductionType = loc.ProductionType;
            EquipmentType = loc.EquipmentType;
            DeviceId = loc.DeviceId;

            FarmId = loc.FarmId;
            CreatedBy = loc.CreatedBy;
            CreatedTime = loc.CreatedTime;
            ModifiedBy = loc.ModifiedBy;
            ModifiedTime = loc.ModifiedTime;
        }
    }
}
