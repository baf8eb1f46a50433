/*
 * Binds the Cannibalism flag of a DeadReasonSettingData to a boolean editor property in the
 * "selectedreason" category. Edits go straight into the flag object that ToUiSettingModel
 * serializes.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using System;

namespace MILEZO.MOB.Data.Settings.UiSettingData.DeadReasons.Properties
{
    public class CannibalismProperty : BaseTypeBooleanObjProperty<DeadReasonSettingData>
    {
        public static readonly string METADATA_ID = DeadReasonMetadataId.CANNIBALISM_METADATA_ID;

        private string[] mBoolDisplay;
        public override string[] BoolDisplay { get { return mBoolDisplay; } }

        /// <summary>
        /// Works on Obj.Cannibalism itself. A false value makes ToUiSettingModel store
        /// Culled_Cannibalism, and AssignValue restores false from that code.
        /// </summary>
        protected override Boolean? InternalValue
        {
            get { return Obj.Cannibalism; }
            set { Obj.Cannibalism = value; }
        }

        public CannibalismProperty()
        {
            Metadata = new ObjMetadata
            {
                Category = "selectedreason",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_SelectedReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_CulledCannibalism,
                ValueType = DataType.Boolean
            };

            // Display labels in the order No, Yes, created in the constructor and never replaced.
            mBoolDisplay = new String[]{
                DataStrings.BooleanPropertyValue_No,
                DataStrings.BooleanPropertyValue_Yes
            };
        }
    }
}
