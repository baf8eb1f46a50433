/*
 * String descriptor for a vaccine's name. Its required flag and its maximum length come from the
 * shared VaccineObjectInfo, so local checks use the same limits as the shared vaccine definition.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Vaccine;
using static MILEZO.MOB.Data.Resources.PropertyStrings;

namespace MILEZO.MOB.Data.Masterdata.Vaccines.Property
{
    public class NameProperty : BaseTypeStringObjProperty<Vaccine>
    {
        public static readonly string METADATA_ID = "name";

        protected override string InternalValue
        {
            get => Obj.Name;
            set => Obj.Name = value;
        }

        public NameProperty()
        {
            // A new VaccineObjectInfo is built for each instance, only to read the name field's
            // rules.
            var objInfo = new VaccineObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = VaccinePropertyName_Name,

                ValueType = DataType.String,
                Required = objInfo.Name.Required
            };
            // Min 0 sets no lower length bound; the Required flag decides whether the name may be
            // left empty.
            Min = 0;
            Max = objInfo.Name.MaxLength;
        }
    }
}
