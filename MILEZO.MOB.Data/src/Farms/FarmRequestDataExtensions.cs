/*
 * Converts a locally stored farm into the request shape sent to the farm API, copying each
 * editable field and both timestamps.
 */
using MILEZO.MOB.Api.Farm.Farms;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Farms
{
    public static class FarmRequestDataExtensions
    {
        public static FarmRequestData ToApiModel(this Farm requestData)
        {
            // Guid.Parse throws for an Id that is null or not in GUID form. FarmType and
            // WaterSource stay null when unset; otherwise the stored integer is cast to the shared
            // enum. Code and HasDevice, which ToModel reads from responses, are not sent.
            FarmRequestData apiModel = new FarmRequestData
            {
                Id = Guid.Parse(requestData.Id),
                Name = requestData.Name,
                FarmType = (requestData.FarmType == null) ? null : (MILEZO.Shared.Core.Enums.FarmType?)requestData.FarmType,
                TimezoneId = requestData.TimezoneId,
                OrganizationId = requestData.OrgId.StringToNullableGuid(),
                Priority = requestData.Priority,
                Country = requestData.Country,
                Street = requestData.Street,
                PostalCode = requestData.PostalCode,
                City = requestData.City,
                Region = requestData.Region,
                RegisterId1 = requestData.RegisterId1,
                RegisterId2 = requestData.RegisterId2,
                WaterSource = (requestData.WaterSource == null) ? null : (MILEZO.Shared.Core.Enums.WaterSource?)requestData.WaterSource,
                ContactPersonId = requestData.ContactPersonId.StringToNullableGuid()
            };

            // Both timestamps are passed through unchanged as the stored long values.
            apiModel.Ctime = requestData.CreatedTime;
            apiModel.Mtime = requestData.ModifiedTime;
            return apiModel;
        }
    }
}
