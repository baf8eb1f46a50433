/*
 * Maps a silo cleaning's ServiceNo text to a string property, with its display name from the silo
 * management resources and its Required flag and length limit from SiloCleaningObjectInfo.
 */
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Silos.Activities.Cleanings.Property
{
    public class ServiceNoProperty : BaseTypeStringObjProperty<SiloCleaning>
    {
        public static readonly string METADATA_ID = "serviceno";

        // Getter/Setter
        protected override string InternalValue
        {
            get { return Obj.ServiceNo; }

            set { Obj.ServiceNo = value; }
        }

        public ServiceNoProperty()
        {
            var silociObj = new MILEZO.Shared.Plugins.Main.Silo.SiloCleaningObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.SiloMngtPropertyStrings.CleaningPropertyName_ServiceNo,
                ValueType = DataType.String,
                Required = silociObj.ServiceNo.Required
            };

            // Min is 0 and Max is ServiceNo.MaxLength, read from the definition at construction,
            // so a change to that limit needs no change here.
            this.Min = 0;
            this.Max = silociObj.ServiceNo.MaxLength;
        }
    }
}
