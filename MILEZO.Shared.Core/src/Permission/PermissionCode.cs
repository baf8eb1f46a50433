/*
 * Integer codes for organization-level permissions; related codes share a hundreds block, such as
 * HOUSE 10800 and HOUSE_ACTIVITY 10810.
 */
namespace MILEZO.Shared.Core.Permission
{
    /// <summary>
    /// définis les permissions pour les Centres
    /// </summary>
    public class PermissionCode
    {
        public const int ORGANIZATION = 10000;
        public const int USER_MANAGEMENT = 10010;
        public const int PAYMENT = 10100;
        public const int LICENSE = 10200;
        public const int ROLE_MANAGEMENT = 10300;
        public const int FARM_CREATION_DELETION = 10400;
        /// <summary>
        /// FARM_DETAIL shares the 10400 block with FARM_CREATION_DELETION.
        /// </summary>
        public const int FARM_DETAIL = 10402;
        public const int FARM_ACTIVITY = 10410;
        public const int FARM_MEMBER = 10420;
        public const int FARM_REFERENCE = 10500;
        public const int ATTACHMENT = 10600;
        public const int HISTORY = 10700;
        public const int HOUSE = 10800;
        public const int HOUSE_ACTIVITY = 10810;
        public const int SILO = 10900;
        public const int SILO_ACTIVITY = 10910;
        public const int FINANCE = 11000;
        /// <summary>
        /// Production codes start a 20000 series, apart from the 10000 series used for
        /// organization, farm, house, silo and finance.
        /// </summary>
        public const int PRODUCTION_DETAIL_MOVE_IN_OUT = 20000;
        public const int PRODUCTION_ACTIVITY_DAILY_INPUT = 20010;
        public const int REMINDER = 20100;
    }
}
