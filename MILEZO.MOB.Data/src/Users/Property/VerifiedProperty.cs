/*
 * Binds a user's nullable integer Verified code to an enum property over UserVerifyType, with
 * localized labels for two codes.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.User;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Users.Property
{
    public class VerifiedProperty: BaseTypeEnumObjProperty<User, UserVerifyType>
    {
        public static readonly string METADATA_ID = "verified";

        /// <summary>
        /// The verification code passes straight through to the user's Verified field as an int?.
        /// </summary>
        protected override int? InternalValue {
            get => Obj.Verified;
            set => Obj.Verified = value;
        }

        public VerifiedProperty() {
            Metadata = new ObjMetadata() {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.UserPropertyName_Verified,
                ValueType = DataType.Enum,
            };
            // Code 0 maps to the pending label and code 1 to the verified label. Other codes have
            // no entry in this table.
            Enums = new Dictionary<int, string>() {
                { 0, PropertyStrings.UserPropertyDisplay_Verified_Pending},
                { 1, PropertyStrings.UserPropertyDisplay_Verified_Verified }
            };
        }
    }
}
