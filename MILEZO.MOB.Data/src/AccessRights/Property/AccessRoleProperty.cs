/*
 * Exposes AccessRight.AccessRole as a required, hidden string property; reads and writes go
 * straight to the model field with no conversion.
 */
using MILEZO.MOB.Data.AccessRights;
using MILEZO.MOB.Data.AccessRights.Property;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.AccessRights.Property
{
    /// <summary>
    /// メタデータ(Id)
    /// </summary>
    public class AccessRoleProperty : BaseTypeStringObjProperty<AccessRight>
    {
        /// <summary>
        /// メタデータ(Id)
        /// </summary>
        public static readonly string METADATA_ID = "accessrole";

        /// <summary>
        /// 値
        /// </summary>
        protected override string InternalValue
        {
            get => Obj.AccessRole;
            set => Obj.AccessRole = value;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AccessRoleProperty()
        {
            // Typed as String although AccessRightResponseDataExtensions fills AccessRole from a
            // nullable GUID via NullableGuidToString; this property does no GUID parsing.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.AccessRightPropertyName_AccessRole,
                Required = true,
                ValueType = DataType.String,
                Visible =false
            };
        }
    }
}
