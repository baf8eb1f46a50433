using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Units;
using System;

namespace MILEZO.Shared.Plugins.Main.User.V1
{
    /// <summary>
    /// Data for signing up a new user; InviteToken stays null without an invitation.
    /// </summary>
    public interface IAddUserRequestData : IBaseRequestData
    {
        string OrganizationName { get; set; }
        string Email { get; set; }
        string Password { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string Culture { get; set; }
        UnitSystem UnitSystem { get; set; }
        UserGender? Gender { get; set; }
        bool? IsSubscribe { get; set; }
        string InviteToken { get; set; }
    }
}
