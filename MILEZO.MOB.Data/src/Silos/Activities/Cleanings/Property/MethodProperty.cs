/*
 * Maps a silo cleaning's Method text to a string property; Required and the maximum length both
 * come from a fresh SiloCleaningObjectInfo.
 */
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Silos.Activities.Cleanings.Property
{
    public class MethodProperty : BaseTypeStringObjProperty<SiloCleaning>
    {
        public static readonly string METADATA_ID = "method";

        // Getter/Setter
        protected override string InternalValue
        {
            get { return Obj.Method; }

            set { Obj.Method = value; }
        }

        public MethodProperty()
        {
            var silociObj = new MILEZO.Shared.Plugins.Main.Silo.SiloCleaningObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.SiloMngtPropertyStrings.CleaningPropertyName_Method,
                ValueType = DataType.String,
                Required = silociObj.Method.Required
            };

            // Min is fixed at 0 while Max follows the definition's Method.MaxLength, matching the
            // Description and ServiceNo properties.
            this.Min = 0;
            this.Max = silociObj.Method.MaxLength;
        }
    }
}
