/*
 * Turns the server's user response into the local User row that ProcessUserMeResponse stores.
 */
using MILEZO.MOB.Api.Users;

namespace MILEZO.MOB.Data.Users
{
    public static class UserResponseDataExtensions
    {
        public static User ToModel(this UserResponseData responseData) {
            // The id becomes a string, Verified and UnitSystem are cast to int, and Gender to
            // int?, to match the User's integer fields. Ctime and Mtime become CreatedTime and
            // ModifiedTime, and ProfileImagePath is not set here.
            var dbData = new User {
                Id = responseData.Id.ToString(),
                Email = responseData.Email,
                Verified = (int)responseData.Verified,
                FirstName = responseData.FirstName,
                LastName = responseData.LastName,
                Culture = responseData.Culture,
                UnitSystem = (int)responseData.UnitSystem,
                Gender = (int?)responseData.Gender,
                IsSubscribe = responseData.IsSubscribe,
                Phone = responseData.Phone,
                Fax = responseData.Fax,
                CreatedTime = responseData.Ctime,
                ModifiedTime = responseData.Mtime
            };
            return dbData;
        }
    }
}
