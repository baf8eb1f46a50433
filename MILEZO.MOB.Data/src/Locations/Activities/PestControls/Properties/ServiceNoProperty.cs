/*
 * String property for the service number of a pest control, limited to the maximum length in the
 * object info.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.PestControls.Properties
{
    public class ServiceNoProperty : BaseTypeStringObjProperty<LocationPestControl>
    {
        public static readonly string METADATA_ID = "serviceno";

        protected override string InternalValue
        {
            // Reads and writes ServiceNo on the bound record.
            get => Obj.ServiceNo;
            set => Obj.ServiceNo = value;
        }

        public ServiceNoProperty()
        {
            var info = new LocationPestControlObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.PestControlPropertyName_ServiceNo,
                ValueType = DataType.String,
                Required = info.ServiceNo.Required,
            };
            // An empty service number passes the zero minimum; whether a value is needed depends
            // on the Required flag from the object info.
            Min = 0;
            Max = info.ServiceNo.MaxLength;
        }
    }
}
