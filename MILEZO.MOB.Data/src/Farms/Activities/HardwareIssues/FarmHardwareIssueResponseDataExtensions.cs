/*
 * Builds a local hardware issue from an API response. Shared fields are filled first, then the
 * record's own fields are copied, with Guids stored as strings.
 */
using MILEZO.MOB.Api.Farm.Activities.HardwareIssues;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Data.Farms.Activities.HardwareIssues
{
    public static class FarmHardwareIssueResponseDataExtensions
    {
        public static FarmHardwareIssue ToModel(this FarmHardwareIssueResponseData responseData)
        {
            var model = new FarmHardwareIssue();

            // Runs before the explicit assignments below, so any field it also fills is
            // overwritten by them.
            DataParsingHelper.ParseCommonApiModel(model, responseData);

            model.Id = responseData.Id.ToString();
            model.FarmId = responseData.FarmId.ToString();
            model.ActivityTick = responseData.ActivityTick;
            model.Description = responseData.Description;

            return model;
        }
    }
}
