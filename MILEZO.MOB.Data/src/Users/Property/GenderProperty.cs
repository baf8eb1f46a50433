/*
 * Binds a user's nullable integer Gender code to an enum property over UserGender. A fixed table
 * gives localized labels for the codes 0 to 2, and the required flag comes from the shared
 * UserObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.User;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Users.Property
{
    public class GenderProperty : BaseTypeEnumObjProperty<User, UserGender>
    {
        public static readonly string METADATA_ID = "gender";

        /// <summary>
        /// The user stores gender as an int?, which passes through unchanged in both directions;
        /// null means no gender is set.
        /// </summary>
        protected override int? InternalValue
        {
            get => Obj.Gender;
            set
            {
                Obj.Gender = value;
            }
        }

        public GenderProperty() {
            var objInfo = new UserObjectInfo();
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.GenderPropertyName_Gender,
                Required = objInfo.Gender.Required,
                ValueType = DataType.Enum,
            };
            // Keys 0, 1 and 2 map to the undefined, male and female labels. A stored code outside
            // these keys has no label in this table.
            Enums = new Dictionary<int, string>() {
                { 0, PropertyStrings.GenderPropertyDisplay_Undefined},
                { 1, PropertyStrings.GenderPropertyDisplay_Male },
                { 2, PropertyStrings.GenderPropertyDisplay_Female }
            };
        }
    }
}
