/*
 * Hidden GUID property over a component's string Id that converts between the two on each read and
 * write.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.Components.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<Component>
    {
        public static readonly string METADATA_ID = "id";

        #region Properties
        protected override Guid? InternalValue
        {
            get
            {
                // Guid.Parse throws when Id is null or not a GUID string.
                return Guid.Parse(this.Obj.Id);
            }

            set
            {
                // Null is stored as the string form of Guid.Empty, so Id is never set to null
                // through this property.
                this.Obj.Id = value.HasValue ? value.Value.ToString() : Guid.Empty.ToString();
            }
        }
        #endregion

        public IdProperty()
        {
            this.Metadata = new ObjMetadata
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
