/*
 * Binds FarmHardwareIssue.Description to a string property whose label comes from the activity log
 * strings and whose required flag and length limit come from HardwareIssueObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Farm;

namespace MILEZO.MOB.Data.Farms.Activities.HardwareIssues.Property
{
    public class DescriptionProperty: BaseTypeStringObjProperty<FarmHardwareIssue>
    {
        public static readonly string METADATA_ID = "description";

        protected override string InternalValue
        {
            get => Obj.Description;
            set => Obj.Description = value;
        }

        public DescriptionProperty()
        {
            var info = new HardwareIssueObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = ActivityLogMngtPropertyStrings.HardwareIssuePropertyName_Description,
                ValueType = DataType.String,
                Required = info.Description.Required
            };
            // Zero minimum; the maximum mirrors HardwareIssueObjectInfo's Description MaxLength,
            // so the local limit stays in step with that rule.
            Min = 0;
            Max = info.Description.MaxLength;
        }
    }
}
