/*
 * Body for editing a profile, in which every field can be left null. It implements
 * IBaseSyncRequestData directly instead of deriving from BaseSyncRequestData.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Main.User.V1;

namespace MILEZO.MOB.Api.Users
{
    public class EditUserRequestData : IEditUserRequestData, IBaseSyncRequestData
    {
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Culture { get; set; }
        public UnitSystem? UnitSystem { get; set; }
        public bool? IsSubscribe { get; set; }
        public UserGender? Gender { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public long? Ctime { get; set; }
        public long? Mtime { get; set; }
    }
}
