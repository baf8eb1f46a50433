/*
 * Makes a disinfection's ServiceNo editable as a string property. The required flag and length
 * limit are taken from the shared disinfection object info.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;
namespace MILEZO.MOB.Data.Locations.Activities.Disinfections.Properties
{
    public class ServiceNoProperty : BaseTypeStringObjProperty<LocationDisinfection>
    {
        public static readonly string METADATA_ID = "serviceno";

        protected override string InternalValue
        {
            get => Obj.ServiceNo;
            set => Obj.ServiceNo = value;
        }

        public ServiceNoProperty()
        {
            LocationDisinfectionObjectInfo objectInfo = new LocationDisinfectionObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.DisinfectionPropertyName_ServiceNo,
                ValueType = DataType.String,
                Required = objectInfo.ServiceNo.Required
            };
            // The bounds run from 0, which allows an empty value, up to the object info's
            // ServiceNo MaxLength.
            Min = 0;
            Max = objectInfo.ServiceNo.MaxLength;
        }
    }
}
