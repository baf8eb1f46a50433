/*
 * Integer codes for administrator permissions, grouped by range: 10000s for account management,
 * 20000s for organization and 30000s for user actions.
 */
namespace MILEZO.Shared.Core.Permission
{
    /// <summary>
    /// définis les permissions pour les administrateurs
    /// </summary>
    public class AdminPermissionCode
    {
        #region Management
        /// <summary>
        /// These values share numbers with PermissionCode, where 10000 and 20000 also appear, so a
        /// bare number does not tell which class it came from.
        /// </summary>
        public const int OWNADMINACCOUNT = 10000;

        public const int ADMINLISTING = 10001;

        public const int POWERADMINACCOUNT = 10002;

        public const int ADMINACCOUNT = 10003;

        public const int SUPPORTACCOUNT = 10004;

        public const int ACCOUNTMANAGER = 10005;

        #endregion

        #region Organization
        public const int ORGANIZATIONDETAILS = 20000;

        public const int ORGANIZATIONFARM = 20001;

        public const int ORGANIZATIONLICENSE = 20002;
        #endregion

        #region User
        /// <summary>
        /// The user group starts at 30001, not at a round 30000 as the other two groups do.
        /// </summary>
        public const int USER = 30001;

        public const int RESETUSERPASSWORD = 30002;

        public const int CHANGEUSEREMAIL = 30003;

        public const int RESETUSERACCOUNT = 30004;

        public const int DELETEUSERACCOUNT = 30005;

        public const int IMPERSONATEUSER = 30006;
        #endregion
    }
}
