/*
 * Registration body for a new user with organization, credentials, profile, culture and an
 * optional invite token; UnitSystem is non-nullable, so it is always present.
 */
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Main.User.V1;

namespace MILEZO.MOB.Api.Users
{
    public class AddUserRequestData : IAddUserRequestData
    {
        public string OrganizationName { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Culture { get; set; }
        public UnitSystem UnitSystem { get; set; }
        public UserGender? Gender { get; set; }
        public bool? IsSubscribe { get; set; }
        public string InviteToken { get; set; }
    }
}
