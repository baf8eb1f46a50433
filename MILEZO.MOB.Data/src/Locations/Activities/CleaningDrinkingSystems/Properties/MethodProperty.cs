/*
 * Edits the cleaning method text of a drinking-system cleaning record as a string property. Its
 * required flag and maximum length come from the Method entry of LocationCleaningDrkSysObjectInfo.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems.Properties
{
    public class MethodProperty : BaseTypeStringObjProperty<LocationCleaningDrinkingSystem>
    {
        public static readonly string METADATA_ID = @"method";
        
        protected override string InternalValue { get => Obj.Method; set => Obj.Method = value; }

        public MethodProperty()
        {
            var info = new LocationCleaningDrkSysObjectInfo();
            Metadata = new ObjMetadata
                       {
                           Id          = METADATA_ID,
                           Name        = METADATA_ID,
                           DisplayName = MainPropertyStrings.CleaningDrinkingSystemPropertyName_Method,
                           ValueType   = DataType.String,
                           Required    = info.Method.Required
                       };
            // A minimum of 0 lets the method be empty as far as length goes, and the maximum
            // follows the shared MaxLength.
            Min = 0;
            Max = info.Method.MaxLength;
        }
    }
}
