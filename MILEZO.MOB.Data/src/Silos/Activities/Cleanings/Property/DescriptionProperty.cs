/*
 * Maps a silo cleaning's Description text to a string property whose Required flag and maximum
 * come from the shared SiloCleaningObjectInfo definition.
 */
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Silos.Activities.Cleanings.Property
{
    public class DescriptionProperty : BaseTypeStringObjProperty<SiloCleaning>
    {
        public static readonly string METADATA_ID = "description";

        // Getter/Setter
        protected override string InternalValue
        {
            get { return Obj.Description; }

            set { Obj.Description = value; }
        }

        public DescriptionProperty()
        {
            var silociObj = new MILEZO.Shared.Plugins.Main.Silo.SiloCleaningObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.SiloMngtPropertyStrings.CleaningPropertyName_Description,
                ValueType = DataType.String,
                Required = silociObj.Description.Required
            };

            // Min is fixed at 0 and Max is the definition's MaxLength, so both limits follow the
            // same definition that supplies Required.
            this.Min = 0;
            this.Max = silociObj.Description.MaxLength;
        }
    }
}
