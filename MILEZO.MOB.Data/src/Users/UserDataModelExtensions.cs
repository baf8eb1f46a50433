/*
 * Builds an EditUserData from a stored User, so its editable fields can be changed and sent
 * through the edit request path.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Users
{
    public static class UserDataModelExtensions
    {
        public static EditUserData ToEditDataModel(this User responseData) {
            // The int codes for unit system and gender are cast back to their nullable enums.
            // Email, id and verified state are not part of the edit data.
            EditUserData dataModel = new EditUserData {                
                FirstName = responseData.FirstName,
                LastName = responseData.LastName,
                Culture = responseData.Culture,
                UnitSystem = (UnitSystem?)responseData.UnitSystem,
                IsSubscribe = responseData.IsSubscribe,
                Gender = (UserGender?)responseData.Gender,
                Phone = responseData.Phone,
                Fax = responseData.Fax,
                Ctime = responseData.CreatedTime,
                Mtime = responseData.ModifiedTime
            };
            return dataModel;
        }

    }
}
