/*
 * Converts a stored fill-level row into the request shape sent to the API, turning string ids into
 * Guids and the int source type into the enum.
 */
namespace MILEZO.MOB.Data.Silos.Activities.FillLevels
{
    using System;
    using MILEZO.MOB.Api.Silo.Activities.FillLevels;
    using MILEZO.MOB.Data.Helper;
    using MILEZO.Shared.Core.Enums;

    public static class SiloFillLevelRequestDataExtensions
    {
        public static SiloFillLevelRequestData ToApiModel(this SiloFillLevel requestData)
        {
            // Guid.Parse throws on a null or malformed Id, while a null SourceType passes through
            // as null.
            return new SiloFillLevelRequestData()
            {
                Id = Guid.Parse(requestData.Id),
                SiloId = DataParsingHelper.StringToNullableGuid(requestData.SiloId),
                Amount = requestData.Amount,
                SourceType = requestData.SourceType == null ? null : (SourceType?)requestData.SourceType,
                ActivityTick = requestData.ActivityTick,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
            };
        }
    }
}
