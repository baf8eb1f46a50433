/*
 * Response shape for a user account, with verification state, profile and preference fields, and
 * Ctime, Mtime and LastUpdatedTime held as long values. Unlike the other response shapes here, it
 * does not extend IBaseResponseData.
 */
using MILEZO.Shared.Core.Units;
using System;
using MILEZO.Shared.Core.Enums;

namespace MILEZO.Shared.Plugins.Main.User.V1
{
    public interface IUserResponseData
    {
        Guid Id { get; set; }
        string Email { get; set; }
        UserVerifyType Verified { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string Culture { get; set; }
        UnitSystem UnitSystem { get; set; }
        UserGender? Gender { get; set; }
        string Phone { get; set; }
        string Fax { get; set; }
        bool IsSubscribe { get; set; }
        long Ctime { get; set; }
        long Mtime { get; set; }
        long LastUpdatedTime { get; set; }
    }
}
