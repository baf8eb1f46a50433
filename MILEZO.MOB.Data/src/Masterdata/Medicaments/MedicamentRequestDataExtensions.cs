/*
 * Maps a local Medicament to the API request shape. The string ids become Guids, the int dosage
 * unit becomes the shared enum, and the created and modified times are sent as Ctime and Mtime.
 */
using MILEZO.MOB.Api.Masterdata.Medicaments;
using MILEZO.MOB.Data.Helper;
using System;

namespace MILEZO.MOB.Data.Masterdata.Medicaments
{
    public static class MedicamentRequestDataExtensions
    {
        public static MedicamentRequestData ToApiModel(this Medicament requestData)
        {
            // Guid.Parse throws if Id is null or not in GUID form. The DosageUnit cast does not
            // check that the int is a defined enum member.
            var apiModel = new MedicamentRequestData
            {
                Id = Guid.Parse(requestData.Id),
                FarmId = DataParsingHelper.StringToNullableGuid(requestData.FarmId),
                Name = requestData.Name,
                Description = requestData.Description,
                Dosage = requestData.Dosage,
                DosageUnit = (MILEZO.Shared.Core.Enums.DosageUnit?)requestData.DosageUnit,
                WaitingTime = requestData.WaitingTime,
                TreatmentDays = requestData.TreatmentDays,
                Ctime = requestData.CreatedTime,
                Mtime = requestData.ModifiedTime
            };
            return apiModel;
        }
    }
}
