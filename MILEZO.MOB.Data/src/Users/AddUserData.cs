/*
 * Request payload for creating a user account under the shared add-user contract. Gender and
 * IsSubscribe are nullable and may be left unset, while UnitSystem always carries a value.
 */
using MILEZO.Shared.Plugins.Main.User.V1;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.MOB.Data.Users
{
    public class AddUserData : IAddUserRequestData
    {
        public string OrganizationName { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Culture { get; set; }
        public UnitSystem UnitSystem { get; set; }
        /// <summary>
        /// User gender
        /// </summary>
        public UserGender? Gender { get; set; }
        public bool? IsSubscribe { get; set; }

        public string InviteToken { get; set; }
    }
}
