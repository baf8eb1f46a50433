/*
 * Hidden Guid property over the supplier's string Id.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.FeedOrders.FMSuppliers.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<FMSupplier>
    {
        public static readonly string METADATA_ID = "id";

        public IdProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Id,
                ValueType = DataType.Guid,
                Visible = false
            };
        }

        protected override Guid? InternalValue
        {
            get
            {
                // Guid.Parse throws if Id is null or not a valid GUID string, so Id must hold one
                // before this getter runs.
                return Guid.Parse(Obj.Id);
            }
            set
            {
                // A null value is stored as the string form of Guid.Empty, so this setter never
                // writes null into Id.
                Obj.Id = value.HasValue ? value.Value.ToString() : Guid.Empty.ToString();
            }
        }
    }
}
