/*
 * Exposes a LocationLog's ActivityType as an enum property stored as a nullable int.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Locations.Logs.Property
{
    public class ActivityTypeProperty : BaseTypeEnumObjProperty<LocationLog, ActivityType>
    {
        public static readonly string METADATA_ID = "activitytype";

        protected override int? InternalValue
        {
            get
            {
                // Reads and writes the raw int on the log with no check that it is one of the keys
                // in Enums, so a null or unlisted number passes through as is.
                return Obj.ActivityType;
            }
            set
            {
                Obj.ActivityType = value;
            }
        }

        public ActivityTypeProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Enum
            };

            // Maps each of the five listed ActivityType members to its display string, keyed by
            // the member cast to int. An ActivityType value that is not listed here has no entry
            // and so no display text in this dictionary.
            Enums = new Dictionary<int, string>
            {
                { (int)ActivityType.Cleaning, MainPropertyStrings.ActivityTypePropertyName_Cleaning },
                { (int)ActivityType.CleaningDrinkingSystem, MainPropertyStrings.ActivityTypePropertyName_CleaningDrinkingSystem },
                { (int)ActivityType.Disinfection, MainPropertyStrings.ActivityTypePropertyName_Disinfection },
                { (int)ActivityType.EmergencyPowerSupplyTest, MainPropertyStrings.ActivityTypePropertyName_EmergencyPowerSupplyTest },
                { (int)ActivityType.PestControl, MainPropertyStrings.ActivityTypePropertyName_PestControl }
            };
        }
    }
}
