/*
 * Binds a silo's Name to a string property whose required flag and length limit come from the
 * shared silo description.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main;

namespace MILEZO.MOB.Data.Silos.Property
{
    public class NameProperty : BaseTypeStringObjProperty<Silo>
    {
        protected override string InternalValue
        {
            get => Obj.Name;
            set => Obj.Name = value;
        }

        public static readonly string METADATA_ID = "name";

        public NameProperty()
        {
            var siloInfo = new SiloObjectInfoExtensions();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.SiloPropertyName_Name,
                Required = siloInfo.Name.Required,
                ValueType = DataType.String
            };
            // For this string property, Min and Max carry length bounds: from 0 up to the shared
            // MaxLength.
            Min = 0;
            Max = siloInfo.Name.MaxLength;
        }
    }
}
