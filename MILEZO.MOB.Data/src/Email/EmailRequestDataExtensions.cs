/*
 * Maps the local EmailData to the API's EmailRequestData field by field; Id is not copied.
 */
using MILEZO.MOB.Api.Email;
using MILEZO.Shared.Plugins.Main.Email;

namespace MILEZO.MOB.Data.Email
{
    public static class EmailRequestDataExtensions
    {
        public static EmailRequestData ToApiModel(this EmailData requestData)
        {
            // SupportType is a plain cast from int? to the enum, so null stays null and an integer
            // with no matching member passes through unchanged.
            var apiModel = new EmailRequestData()
            {
                FirstName = requestData.FirstName,
                LastName = requestData.LastName,
                Organization = requestData.Organization,
                Phone = requestData.Phone,
                Email = requestData.Email,
                SupportType = (SupportType?)requestData.SupportType,
                Description = requestData.Description
            };

            return apiModel;
        }
    }
}
