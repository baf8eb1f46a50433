/*
 * Builds a local Medicament from an API response. Common fields are parsed first, then the
 * medicament fields are copied and the ids are turned into strings.
 */
using MILEZO.MOB.Api.Masterdata.Medicaments;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.Medicaments
{
    public static class MedicamentResponseDataExtensions
    {
        public static Medicament ToModel(this MedicamentResponseData responseData)
        {
            var model = new Medicament();
            // Runs first, so the assignments below overwrite any Id or FarmId the helper may have
            // set.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.Name = responseData.Name;
            model.Description = responseData.Description;
            model.Dosage = responseData.Dosage;
            // Stores the enum's int value, which ToApiModel casts back.
            model.DosageUnit = (int?)responseData.DosageUnit;
            model.WaitingTime = responseData.WaitingTime;
            model.TreatmentDays = responseData.TreatmentDays;
            return model;
        }
    }
}
