/*
 * Hidden GUID view of a veterinarian's string Id.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Masterdata.Veterinarians.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<Veterinarian>
    {
        public static readonly string METADATA_ID = "id";

        /// <summary>
        /// Reading throws if Obj.Id is null or not a GUID. Writing null stores the empty GUID's
        /// string, so Obj.Id is never set to null through this property.
        /// </summary>
        protected override Guid? InternalValue { get => Guid.Parse(Obj.Id); set => Obj.Id = value?.ToString() ?? Guid.Empty.ToString(); }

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
