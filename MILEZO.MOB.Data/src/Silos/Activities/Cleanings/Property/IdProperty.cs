/*
 * Presents a silo cleaning's string Id as a hidden Guid property.
 */
using MILEZO.MOB.Data.Property;
using System;

namespace MILEZO.MOB.Data.Silos.Activities.Cleanings.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<SiloCleaning>
    {
        public static readonly string METADATA_ID = "id";

        protected override Guid? InternalValue
        {
            // Guid.Parse throws if Obj.Id is null or not a GUID.
            get { return Guid.Parse(Obj.Id); }

            // Null is stored as Guid.Empty's text, so it reads back as Guid.Empty, not null.
            set { Obj.Id = (value ?? Guid.Empty).ToString(); }
        }

        public IdProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.DataStrings.PropertyName_Id,
                ValueType = DataType.Guid,
                Visible = false
            };
        }
    }
}
