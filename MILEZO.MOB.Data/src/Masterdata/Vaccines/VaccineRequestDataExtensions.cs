/*
 * Maps a local Vaccine to the API request shape. String ids become GUIDs, and the integer dosage
 * unit becomes the shared enum again.
 */
using MILEZO.MOB.Api.Masterdata.Vaccines;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Masterdata.Vaccines
{
    public static class VaccineRequestDataExtensions
    {
        public static VaccineRequestData ToApiModel(this Vaccine requestData)
        {
            var result = new VaccineRequestData
            {
                Id = Guid.Parse(requestData.Id),
                FarmId = requestData.FarmId.StringToNullableGuid(),
                Name = requestData.Name,
                Description = requestData.Description,
                Dosage = requestData.Dosage,
                DosageUnit = (int?)requestData.DosageUnit == null ? null : (Shared.Core.Enums.DosageUnit?)requestData.DosageUnit,
                WaitingTime = requestData.WaitingTime,
                TreatmentDays = requestData.TreatmentDays,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime,
            };

            return result;
        }
    }
}
