/*
 * Edits the free-text description of a drinking-system cleaning record as a string property. Both
 * the required flag and the maximum length come from LocationCleaningDrkSysObjectInfo, so the
 * limits follow that shared object info.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems.Properties
{
    public class DescriptionProperty : BaseTypeStringObjProperty<LocationCleaningDrinkingSystem>
    {
        public static readonly string METADATA_ID = @"description";
        
        protected override string InternalValue { get => Obj.Description; set => Obj.Description = value; }

        public DescriptionProperty()
        {
            var info = new LocationCleaningDrkSysObjectInfo();
            Metadata = new ObjMetadata
                       {
                           Id          = METADATA_ID,
                           Name        = METADATA_ID,
                           DisplayName = MainPropertyStrings.CleaningDrinkingSystemPropertyName_Description,
                           ValueType   = DataType.String,
                           Required    = info.Description.Required
                       };
            // A minimum of 0 lets the description be empty as far as length goes, and the maximum
            // is the shared MaxLength.
            Min = 0;
            Max = info.Description.MaxLength;
        }
    }
}
