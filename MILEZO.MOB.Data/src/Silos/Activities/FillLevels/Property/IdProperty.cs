/*
 * Exposes a fill level's string Id as a hidden GUID property.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Silo;
using System;

namespace MILEZO.MOB.Data.Silos.Activities.FillLevels.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<SiloFillLevel>
    {
        protected override Guid? InternalValue
        {
            // Guid.Parse throws if Id is null or is not a GUID string.
            get { return Guid.Parse(Obj.Id); }
            // A null value is stored as the string of Guid.Empty, so reading it back gives
            // Guid.Empty rather than null.
            set { Obj.Id = (value ?? Guid.Empty).ToString(); }
        }

        public static readonly string METADATA_ID = "id";

        public IdProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = Property.IdProperty.METADATA_ID,
                DisplayName = DataStrings.PropertyName_Id,
                ValueType = DataType.Guid,
                Visible = false
            };
        }
    }
}
