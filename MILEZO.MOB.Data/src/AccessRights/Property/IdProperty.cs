/*
 * Presents AccessRight.Id, which the model keeps as a string, as a hidden Guid property by
 * converting in both directions.
 */
using System;
using MILEZO.MOB.Data.AccessRights;
using MILEZO.MOB.Data.AccessRights.Property;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.AccessRights.Property
{
    /// <summary>
    /// メタデータ(Id)
    /// </summary>
    public class IdProperty : BaseTypeGuidObjProperty<AccessRight>
    {
        /// <summary>
        /// メタデータ(Id)
        /// </summary>
        public static readonly string METADATA_ID = "id";

        /// <summary>
        /// 値
        /// </summary>
        protected override Guid? InternalValue
        {
            // Guid.Parse needs Obj.Id to hold valid GUID text; the response mapper sets Id from
            // responseData.Id.ToString().
            get => Guid.Parse(Obj.Id);
            // A null Guid is stored as Guid.Empty's text, so this setter never writes null into
            // Id.
            set => Obj.Id = (value ?? Guid.Empty).ToString();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IdProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Id,
                ValueType = DataType.Guid,
                Visible = false
            };
        }
    }
}
