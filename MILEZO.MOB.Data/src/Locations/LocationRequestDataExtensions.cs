/*
 * Converts a local Location into the request shape sent to the API.
 */
using System;
using MILEZO.MOB.Api.Location.Locations;
using MILEZO.MOB.Data.Helper;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Locations
{
    public static class LocationRequestDataExtensions
    {
        public static LocationRequestData ToApiModel(this Location requestData)
        {
            return new LocationRequestData
            {
                Id = Guid.Parse(requestData.Id),
                FarmId = DataParsingHelper.StringToNullableGuid(requestData.FarmId),
                Name = requestData.Name,
                ParentId = requestData.ParentId,
                Priority = requestData.Priority,
                LocationType = requestData.LocationType == null ? default(LocationType?) : (LocationType)requestData.LocationType,
                ProductionType = requestData.ProductionType == null ? default(ProductionType?) : (ProductionType)requestData.ProductionType,
                EquipmentType = requestData.EquipmentType == null ? default(EquipmentType?) : (EquipmentType)requestData.EquipmentType,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
        }
    }
}
