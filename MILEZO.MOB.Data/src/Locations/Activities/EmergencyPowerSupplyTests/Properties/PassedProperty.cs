/*
 * Yes/no property for whether the emergency power supply test passed, backed by the nullable
 * Passed field, so an unset result stays null.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests.Properties
{
    public class PassedProperty : BaseTypeBooleanObjProperty<LocationEmergencyPowerSupplyTest>
    {
        public static readonly string METADATA_ID = "passed";

        private string[] mBoolDisplay;

        public override string[] BoolDisplay => mBoolDisplay;

        /// <summary>
        /// Null, false and true all pass straight through to Passed.
        /// </summary>
        protected override bool? InternalValue
        {
            get => Obj.Passed;
            set => Obj.Passed = value;
        }

        public PassedProperty()
        {
            var info = new EmergencyPowerSupplyTestObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                Required = info.Passed.Required,
                DisplayName = MainPropertyStrings.EmergencyPowerSupplyTestPropertyName_Passed,
                ValueType = DataType.Boolean,
            };

            // The two labels are built once per instance in the order No, Yes, and BoolDisplay
            // returns this same array on every read.
            mBoolDisplay = new string[] { DataStrings.BooleanPropertyValue_No, DataStrings.BooleanPropertyValue_Yes };
        }
    }
}
