/*
 * Request payload for editing a user profile under the shared edit-user contract. Unlike
 * AddUserData, UnitSystem is nullable here too, so it can be left unset, and the payload also
 * carries phone, fax and Ctime/Mtime values.
 */
using MILEZO.Shared.Plugins.Main.User.V1;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Core.Data;

namespace MILEZO.MOB.Data.Users
{
    public class EditUserData : IEditUserRequestData
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Culture { get; set; }
        public UnitSystem? UnitSystem { get; set; }
        public bool? IsSubscribe { get; set; }
        /// <summary>
        /// User gender
        /// This is a nullable enum
        /// </summary>
        public UserGender? Gender { get; set; }
        
        public string Phone { get; set; }
        public string Fax { get; set; }
        public long? Ctime { get; set; }
        public long? Mtime { get; set; }
    }
}
