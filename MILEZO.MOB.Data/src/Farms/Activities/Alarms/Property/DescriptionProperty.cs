/*
 * Binds FarmAlarm.Description to a string property whose label comes from the activity log strings
 * and whose required flag and length limit come from AlarmObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Data.Farms.Activities.Alarms.Property
{
    public class DescriptionProperty: BaseTypeStringObjProperty<FarmAlarm>
    {
        public static readonly string METADATA_ID = "description";

        protected override string InternalValue
        {
            get => Obj.Description;
            set => Obj.Description = value;
        }

        public DescriptionProperty()
        {
            var info = new AlarmObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = ActivityLogMngtPropertyStrings.AlarmPropertyName_Description,
                ValueType = DataType.String,
                Required = info.Description.Required
            };
            // Zero minimum; the maximum mirrors AlarmObjectInfo's Description MaxLength, so the
            // local limit stays in step with that rule.
            Min = 0;
            Max = info.Description.MaxLength;
        }
    }
}
