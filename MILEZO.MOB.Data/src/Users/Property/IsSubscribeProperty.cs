/*
 * Binds a user's nullable IsSubscribe flag to a boolean property with its own localized No and Yes
 * labels.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Users.Property
{
    public class IsSubscribeProperty : BaseTypeBooleanObjProperty<User>
    {
        public static readonly string METADATA_ID = "issSubscribe";

        /// <summary>
        /// The labels are built once per instance in the constructor and returned as they are by
        /// BoolDisplay.
        /// </summary>
        string[] mBoolDisplay;
        public override string[] BoolDisplay { get => mBoolDisplay; }

        protected override bool? InternalValue { get => Obj.IsSubscribe; set => Obj.IsSubscribe = value; }

        public IsSubscribeProperty() {
            Metadata = new ObjMetadata {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.UserPropertyName_IsSubscribe,
                ValueType = DataType.Boolean
            };
            // The labels are stored No first, then Yes.
            mBoolDisplay = new string[] { PropertyStrings.UserPropertyValue_IsSubscribe_No, PropertyStrings.UserPropertyValue_IsSubscribe_Yes };
        }
    }
}
