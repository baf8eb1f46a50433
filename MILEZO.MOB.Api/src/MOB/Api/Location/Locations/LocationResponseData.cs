/*
 * Holds one location as returned by the server; unlike LocationRequestData, its ids, priority and
 * first two enums are non-nullable, and it adds DeviceId.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Location.V1;
using System;

namespace MILEZO.MOB.Api.Location.Locations
{
    public class LocationResponseData :
        BaseResponseDto, ILocationResponseData
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public string Name { get; set; }
        public Guid ParentId { get; set; }
        public int Priority { get; set; }
        public LocationType LocationType { get; set; }
        public ProductionType ProductionType { get; set; }
        /// <summary>
        /// EquipmentType and DeviceId are the only properties here that can read null.
        /// </summary>
        public EquipmentType? EquipmentType { get; set; }
        public Guid? DeviceId { get; set; }

        public LocationResponseData()
        {
        }
    }
}
