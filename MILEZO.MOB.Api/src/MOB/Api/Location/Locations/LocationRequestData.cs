/*
 * Describes a location sent to the server, built on BaseSyncRequestData, with every field
 * nullable.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Location.V1;
using System;

namespace MILEZO.MOB.Api.Location.Locations
{
    public class LocationRequestData :
        BaseSyncRequestData, ILocationRequestData
    {
        public Guid? Id { get; set; }
        public Guid? FarmId { get; set; }
        public string Name { get; set; }
        public Guid? ParentId { get; set; }
        public int? Priority { get; set; }
        /// <summary>
        /// The three enum properties are nullable too, so null rather than the first enum member
        /// marks an unset value.
        /// </summary>
        public LocationType? LocationType { get; set; }
        public ProductionType? ProductionType { get; set; }
        public EquipmentType? EquipmentType { get; set; }

        public LocationRequestData()
        {
        }
    }
}
