/*
 * Request contract for editing a user's profile: names, culture, unit system, subscription,
 * gender, phone and fax. Value-type members are nullable, so each may be left unset.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Permission;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Units;

namespace MILEZO.Shared.Plugins.Main.User.V1
{
    public interface IEditUserRequestData : IBaseSyncRequestData
    {
        string FirstName { get; set; }
        string LastName { get; set; }
        string Culture { get; set; }
        UnitSystem? UnitSystem { get; set; }
        bool? IsSubscribe { get; set; }
        UserGender? Gender { get; set; }
        string Phone { get; set; }
        string Fax { get; set; }
    }
}
