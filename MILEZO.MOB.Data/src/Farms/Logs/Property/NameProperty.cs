/*
 * Binds a log entry's Name as a plain string property with the activity-log name label. Unlike the
 * farm NameProperty, it sets no Min, Max or Required.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.Farms.Logs.Property
{
    public class NameProperty : BaseTypeStringObjProperty<FarmFullLog>
    {
        public static readonly string METADATA_ID = "name";

        protected override string InternalValue
        {
            get { return Obj.Name; }
            set { Obj.Name = value; }
        }

        public NameProperty()
        {
            // Visible is not set, so it keeps the ObjMetadata default.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = ActivityLogMngtPropertyStrings.ActivityLogPropertyName_Name,
                ValueType = DataType.String   
            };
        }

    }
}
