/*
 * Describes the user profile the server returns: id, verification state, profile and culture
 * fields, subscription flag, plus creation, modification and last-updated times as longs.
 */
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Main.User;
using MILEZO.Shared.Plugins.Main.User.V1;
using System;

namespace MILEZO.MOB.Api.Users
{
    public class UserResponseData : IUserResponseData
    {
        public Guid Id { set; get; }
        public string Email { get; set; }
        /// <summary>
        /// Verified uses UserVerifyType instead of a bool, so it can hold more than two states.
        /// </summary>
        public UserVerifyType Verified { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Culture { get; set; }
        public UnitSystem UnitSystem { get; set; }
        public UserGender? Gender { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public bool IsSubscribe { get; set; }
        public long Ctime { set; get; }
        public long Mtime { set; get; }
        public long LastUpdatedTime { set; get; }
    }
}
