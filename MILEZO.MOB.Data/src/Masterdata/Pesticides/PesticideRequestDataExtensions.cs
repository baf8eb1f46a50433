/*
 * Maps a local Pesticide to the server request type, parsing string ids into Guids and copying
 * timestamps, name and description.
 */
using MILEZO.MOB.Api.Masterdata.Pesticides;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Masterdata.Pesticides
{
    public static class PesticideRequestDataExtensions
    {
        /// <summary>
        /// Converts a Pesticide model to a Pesticide api model.
        /// </summary>
        public static PesticideRequestData ToApiModel(this Pesticide requestData)
        {
            // Guid.Parse throws if Id is null or not a Guid string, whereas FarmId goes through
            // the helper into a nullable Guid.
            return new PesticideRequestData
            {
                Id = Guid.Parse(requestData.Id),
                FarmId = DataParsingHelper.StringToNullableGuid(requestData.FarmId),
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
                Name = requestData.Name,
                Description = requestData.Description
            };
        }
    }
}
