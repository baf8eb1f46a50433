/*
 * Copies the app's user request data field by field into the API request models that
 * UserApiManager sends: new user, profile edit, email change and password change. Each method
 * builds a fresh object and copies the values without checks, so null fields stay null.
 */
using MILEZO.MOB.Api.Users;

namespace MILEZO.MOB.Data.Users
{
    public static class UserRequestDataExtensions
    {
        /// <summary>
        /// This model carries organization name, password and invite token, which the edit model
        /// does not have.
        /// </summary>
        public static AddUserRequestData ToAddApiModel(this AddUserData requestData) {
            AddUserRequestData apiData = new AddUserRequestData {
                OrganizationName = requestData.OrganizationName,
                Email = requestData.Email,
                Password = requestData.Password,
                FirstName = requestData.FirstName,
                LastName = requestData.LastName,
                Culture = requestData.Culture,
                UnitSystem = requestData.UnitSystem,
                Gender = requestData.Gender,
                IsSubscribe = requestData.IsSubscribe,
                InviteToken = requestData.InviteToken
            };
            return apiData;
        }
        /// <summary>
        /// Ctime and Mtime are copied from the edit data. ToEditDataModel fills them from the
        /// stored user's created and modified times.
        /// </summary>
        public static EditUserRequestData ToEditApiModel(this EditUserData requestData) {
            EditUserRequestData apiData = new EditUserRequestData {
                FirstName = requestData.FirstName,
                LastName = requestData.LastName,
                Culture = requestData.Culture,
                UnitSystem = requestData.UnitSystem,
                IsSubscribe = requestData.IsSubscribe,
                Gender = requestData.Gender,
                Phone = requestData.Phone,
                Fax = requestData.Fax,
                Ctime = requestData.Ctime,
                Mtime = requestData.Mtime
            };
            return apiData;
        }
        /// <summary>
        /// Password and ClTime are sent along with the new email unchanged.
        /// </summary>
        public static ChangeEmailRequestData ToChangeEmailApiModel(this ChangeEmailData requestData) {
            ChangeEmailRequestData apiData = new ChangeEmailRequestData {
                NewEmail = requestData.NewEmail,
                Password = requestData.Password,
                ClTime = requestData.ClTime
            };
            return apiData;
        }
        /// <summary>
        /// Both passwords and ClTime are copied as given, and nothing is compared here.
        /// </summary>
        public static ChangePasswordRequestData ToChangePasswordApiModel(this ChangePasswordData requestData) {
            ChangePasswordRequestData apiData = new ChangePasswordRequestData {
                OldPassword = requestData.OldPassword,
                NewPassword = requestData.NewPassword,
                ClTime = requestData.ClTime
            };
            return apiData;
        }
    }

}
