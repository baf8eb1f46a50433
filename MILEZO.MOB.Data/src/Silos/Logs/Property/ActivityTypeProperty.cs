/*
 * Presents a silo log's integer ActivityType as an enum property. The base class reads and writes
 * the raw int through InternalValue, and the Enums table built in the constructor pairs each
 * listed ActivityType value with its localized label.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Silo;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Silos.Logs.Property
{
    public class ActivityTypeProperty : BaseTypeEnumObjProperty<SiloLog, ActivityType>
    {
        protected override int? InternalValue
        {
            get => Obj.ActivityType;
            set => Obj.ActivityType = value;
        }

        public static readonly string METADATA_ID = "activitytype";

        public ActivityTypeProperty() 
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Enum
            };

            // Keys are the ActivityType members cast to int, so they match the int stored on
            // SiloLog. Six members are listed; a new ActivityType member has no label in this
            // table until an entry is added for it.
            Enums = new Dictionary<int, string>() {
                { (int)ActivityType.FillLevel, SiloMngtPropertyStrings.ActivityTypePropertyName_FillLevel },
                { (int)ActivityType.FeedDelivery, SiloMngtPropertyStrings.ActivityTypePropertyName_FeedDelivery },
                { (int) ActivityType.Unload, SiloMngtPropertyStrings.ActivityTypePropertyName_Unload },
                { (int) ActivityType.Cleaning, SiloMngtPropertyStrings.ActivityTypePropertyName_Cleaning },
                { (int) ActivityType.Maintenance, SiloMngtPropertyStrings.ActivityTypePropertyName_Maintenance },
                {(int) ActivityType.Disinfection, SiloMngtPropertyStrings.ActivityTypePropertyName_Disinfection }
            };
        }
    }
}
