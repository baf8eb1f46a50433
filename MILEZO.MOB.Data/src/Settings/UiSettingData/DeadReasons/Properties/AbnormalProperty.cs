/*
 * Binds the Abnormal flag of a DeadReasonSettingData to a boolean editor property in the
 * "selectedreason" category, so a user's choice lands directly in the object that ToUiSettingModel
 * later turns into stored reason codes.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using System;

namespace MILEZO.MOB.Data.Settings.UiSettingData.DeadReasons.Properties
{
    public class AbnormalProperty : BaseTypeBooleanObjProperty<DeadReasonSettingData>
    {
        public static readonly string METADATA_ID = DeadReasonMetadataId.ABNORMAL_METADATA_ID;

        private string[] mBoolDisplay;
        public override string[] BoolDisplay { get { return mBoolDisplay; } }

        /// <summary>
        /// Reads and writes Obj.Abnormal with no copy. Setting it to false is what puts
        /// Culled_Abnormal into the stored list.
        /// </summary>
        protected override Boolean? InternalValue
        {
            get { return Obj.Abnormal; }
            set { Obj.Abnormal = value; }
        }

        public AbnormalProperty()
        {
            Metadata = new ObjMetadata
            {
                Category = "selectedreason",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_SelectedReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_CulledAbnormal,
                ValueType = DataType.Boolean
            };

            // Two labels, No first and then Yes, built once per instance.
            mBoolDisplay = new String[]{
                DataStrings.BooleanPropertyValue_No,
                DataStrings.BooleanPropertyValue_Yes
            };
        }
    }
}
