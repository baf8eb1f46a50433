/*
 * Builds a local Vaccine from an API response, the reverse of the request mapping. GUIDs become
 * strings and the enum dosage unit becomes a nullable integer.
 */
using MILEZO.MOB.Api.Masterdata.Vaccines;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Masterdata.Vaccines
{
    public static class VaccineResponseDataExtensions
    {
        public static Vaccine ToModel(this VaccineResponseData responseData)
        {
            var model = new Vaccine();
            // Common API fields are copied first. The assignments below then override any of the
            // same members that the helper set.
            DataParsingHelper.ParseCommonApiModel(model, responseData);
            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.Name = responseData.Name;
            model.Description = responseData.Description;
            model.Dosage = responseData.Dosage;
            model.DosageUnit = (int?)responseData.DosageUnit;
            model.WaitingTime = responseData.WaitingTime;
            model.TreatmentDays = responseData.TreatmentDays;
            return model;
        }
    }
}
