/*
 * Binds the OtherDiseases flag of a DeadReasonSettingData to a boolean editor property grouped
 * under "selectedreason" with the cull reasons.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using System;

namespace MILEZO.MOB.Data.Settings.UiSettingData.DeadReasons.Properties
{
    public class OtherDiseasesProperty : BaseTypeBooleanObjProperty<DeadReasonSettingData>
    {
        public static readonly string METADATA_ID = DeadReasonMetadataId.OTHERDISEASES_METADATA_ID;

        private string[] mBoolDisplay;
        public override string[] BoolDisplay { get { return mBoolDisplay; } }

        /// <summary>
        /// Reads and writes Obj.OtherDiseases without a copy. False here is saved as
        /// Culled_OtherDiseases, and true or null leaves it out of the list.
        /// </summary>
        protected override Boolean? InternalValue
        {
            get { return Obj.OtherDiseases; }
            set { Obj.OtherDiseases = value; }
        }

        public OtherDiseasesProperty()
        {
            Metadata = new ObjMetadata
            {
                Category = "selectedreason",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_SelectedReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_CulledOtherDiseases,
                ValueType = DataType.Boolean
            };

            // Display labels in the order No, Yes, made once per property instance.
            mBoolDisplay = new String[]{
                DataStrings.BooleanPropertyValue_No,
                DataStrings.BooleanPropertyValue_Yes
            };
        }
    }
}
