/*
 * Exposes AccessRight.ContextId as a required, hidden string property that reads and writes the
 * model field directly.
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
    public class ContextIdProperty : BaseTypeStringObjProperty<AccessRight>
    {
        /// <summary>
        /// メタデータ(Id)
        /// </summary>
        public static readonly string METADATA_ID = "contextid";

        /// <summary>
        /// 値
        /// </summary>
        protected override string InternalValue
        {
            get => Obj.ContextId;
            set => Obj.ContextId = value;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ContextIdProperty()
        {
            // String-typed even though the response mapper builds ContextId from a nullable GUID
            // through NullableGuidToString; no GUID format check happens here. Id and Name both
            // use METADATA_ID.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.AccessRightPropertyName_ContextId,
                Required = true,
                ValueType = DataType.String,
                Visible =false
            };
        }
    }
}
