/*
 * Exposes a water service's string Id as a hidden Guid-typed property. The value is parsed on read
 * and formatted back to a string on write.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.WaterServices.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<WaterService>
    {
        public static readonly string METADATA_ID = "id";

        protected override Guid? InternalValue
        {
            // Guid.Parse throws if Obj.Id is null or not in Guid form, so the bound object needs
            // an Id before this is read.
            get => Guid.Parse(Obj.Id);
            // A null value is stored as Guid.Empty's string form, so the stored Id stays parseable
            // and a later read does not throw.
            set => Obj.Id = value == null ? Guid.Empty.ToString() : value.Value.ToString();
        }

        public IdProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Id,
                ValueType = DataType.Guid,
                Visible = false,
            };
        }
    }
}
