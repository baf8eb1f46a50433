/*
 * Answers the side menu's questions about the signed-in user: whether sign-in happened, whether
 * essential data is loaded, and which name, type label and profile image to show. GetUserProfile
 * combines the current user from MILEZOUserManager with the current organization user from
 * OrganizationUserMeManager. It returns null when there is no current user.
 */
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.OrganizationUsers.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Users;

namespace MILEZO.MOB.Plugins.Main.Core.LeftMenu
{
    /// <summary>
    /// サイドバーから操作する、Activity、View のメソッドを処理するクラスです。
    /// 本クラスにはAndroidに依存するクラスを記載しないでください。
    /// </summary>
    public class UserProfileEntryController
    {
        private MILEZOUserManager mUserManager;

        private OrganizationUserMeManager mOrgUserManager;

        private ApplicationSettings mAppSettings;

        public UserProfileEntryController(MILEZOUserManager userManager,
                                          OrganizationUserMeManager orgUserManager,
                                          ApplicationSettings appSettings)
        {
            mUserManager = userManager;
            mOrgUserManager = orgUserManager;
            mAppSettings = appSettings;
        }

        /// <summary>
        /// サインイン済みかどうか判定します。
        /// </summary>
        public bool IsSignIn()
        {
            return mUserManager.IsSignIn;
        }

        /// <summary>
        /// 必須データが読み込み済みかどうか判定します。
        /// </summary>
        public bool IsEssentialDataLoaded()
        {
            return mAppSettings.EssentialDataLoaded;
        }

        /// <summary>
        /// UserProfileを取得する。
        /// </summary>
        public UserProfileInfo GetUserProfile()
        {
            var user = mUserManager.GetCurrentUser();
            if (user != null)
            {
                var model = new UserProfileInfo();
                // Name rule: if the first name is set, the result is first and last name joined by
                // one space, even when the last name is empty; otherwise the last name alone;
                // otherwise the email.
                model.Name = string.IsNullOrEmpty(user.FirstName) ? (string.IsNullOrEmpty(user.LastName) ? user.Email : user.LastName): string.Format("{0} {1}", user.FirstName, user.LastName);
                model.ProfileImagePath = user.ProfileImagePath;

                // Unverified users (Verified equals 0) see the confirm-account prompt as their
                // type instead of an organization role.
                if (user.Verified == 0)
                {
                    model.UserType = Strings.ConfirmYourAccount;
                }
                else
                {
                    OrganizationUserMe orgUser = mOrgUserManager.GetCurrentOrgUser();
                    // If there is no organization user, UserType stays null.
                    if (orgUser != null)
                    {
                        UserTypeProperty property = new UserTypeProperty();
                        property.Obj = orgUser;
                        // The property is bound to the organization user and initialized before
                        // GetDisplay turns its user type into display text.
                        property.Initialize();
                        model.UserType = property.GetDisplay();
                    }
                }

                return model;
            }
            return null;
        }
    }

    /// <summary>
    /// Plain data holder filled by GetUserProfile for the side menu.
    /// </summary>
    public class UserProfileInfo
    {
        public string Name { set; get; }
        public string UserType { set; get; }
        public string ProfileImagePath { set; get; }
    }
}
