/*
 * Builds a local Location from an API response record.
 */
using MILEZO.MOB.Api.Location.Locations;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Locations
{
    public static class LocationResponseDataExtensions
    {
        public static Location ToModel(this LocationResponseData responseData)
        {
            var model = new Location();

            // The common fields are parsed first, and the assignments below run after it, so they
            // decide the final value of any field that both touch.
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.Name = responseData.Name;

            model.ParentId = responseData.ParentId;
            model.Priority = responseData.Priority;
            model.LocationType = (int)responseData.LocationType;
            model.ProductionType = (int)responseData.ProductionType;
            // EquipmentType keeps a missing value as null, while LocationType and ProductionType
            // are cast to plain int.
            model.EquipmentType = (int?)responseData.EquipmentType;
            model.DeviceId = DataParsingHelper.NullableGuidToString(responseData.DeviceId);

            return model;
        }
    }
}
