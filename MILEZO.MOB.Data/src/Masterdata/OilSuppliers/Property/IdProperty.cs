/*
 * Exposes an oil supplier's string Id as a hidden, nullable Guid property.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.OilSupplier;
using System;

namespace MILEZO.MOB.Data.Masterdata.OilSuppliers.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<OilSupplier>
    {
        public static readonly string METADATA_ID = "id";

        protected override Guid? InternalValue
        {
            get
            {
                // Guid.Parse throws when Id is null or is not a GUID string, so the stored Id must
                // hold a parsable GUID before it is read.
                return Guid.Parse(Obj.Id);
            }

            set
            {
                // A null value is stored as the string form of Guid.Empty rather than null, so the
                // getter's Guid.Parse can still read a cleared id.
                Obj.Id = value == null ? Guid.Empty.ToString() : value.ToString();
            }
        }

        public IdProperty()
        {          
            Metadata = new ObjMetadata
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
