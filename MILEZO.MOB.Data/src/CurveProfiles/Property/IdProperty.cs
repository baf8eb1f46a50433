/*
 * Exposes a curve profile's string Id as a hidden Guid property. The getter uses Guid.Parse, which
 * throws FormatException when Id is not a valid GUID string; setting null stores the string form
 * of Guid.Empty.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.CurveProfiles.Property
{
    public class IdProperty : BaseTypeGuidObjProperty<CurveProfile>
    {
        public static readonly string METADATA_ID = "id";

        protected override Guid? InternalValue
        {
            get => Guid.Parse(Obj.Id);
            set => Obj.Id = value != null ? value.Value.ToString() : Guid.Empty.ToString();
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
