/*
 * Edits the service number of a drinking-system cleaning record as a string property. Its required
 * flag and maximum length come from the ServiceNo entry of LocationCleaningDrkSysObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems.Properties
{
    public class ServiceNoProperty : BaseTypeStringObjProperty<LocationCleaningDrinkingSystem>
    {
        public static readonly string METADATA_ID = @"serviceno";
        protected override string InternalValue { get => Obj.ServiceNo; set => Obj.ServiceNo = value; }

        public ServiceNoProperty()
        {
            var info = new LocationCleaningDrkSysObjectInfo();
            Metadata = new ObjMetadata
                       {
                           Id          = METADATA_ID,
                           Name        = METADATA_ID,
                           DisplayName = MainPropertyStrings.CleaningDrinkingSystemPropertyName_ServiceNo,
                           ValueType   = DataType.String,
                           Required    = info.ServiceNo.Required
                       };
            // A minimum of 0 lets the service number be empty as far as length goes, and the
            // maximum follows the shared MaxLength.
            Min = 0;
            Max = info.ServiceNo.MaxLength;
        }
    }
}
