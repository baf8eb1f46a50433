/*
 * Binds a user's nullable integer UnitSystem code to an enum property over UnitSystem. A fixed
 * table gives localized labels for the codes 0 to 2.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Units;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Users.Property
{
    public class UnitSystemProperty : BaseTypeEnumObjProperty<User, UnitSystem>
    {
        public static readonly string METADATA_ID = "unitsystem";

        /// <summary>
        /// The code is stored on the user as an int? and passed through unchanged. UserApiManager
        /// also copies it into application settings when a profile is saved.
        /// </summary>
        protected override int? InternalValue
        {
            get => Obj.UnitSystem;
            set
            {
                Obj.UnitSystem = value;
            }
        }

        public UnitSystemProperty() {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.UserPropertyName_UnitSystem,
                ValueType = DataType.Enum,
            };
            // Codes 0, 1 and 2 map to the metric, US and imperial labels. Any other stored code
            // has no label in this table.
            Enums = new Dictionary<int, string>() {
                { 0, PropertyStrings.UserPropertyDisplay_UnitSystem_Metric },
                { 1, PropertyStrings.UserPropertyDisplay_UnitSystem_Us },
                { 2, PropertyStrings.UserPropertyDisplay_UnitSystem_Imperial }
            };
        }
    }
}
