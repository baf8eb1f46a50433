/*
 * Binds the OtherReasons flag of a DeadReasonSettingData to a boolean editor property in the
 * "selectedreason" category, editing the shared flag object in place.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using System;

namespace MILEZO.MOB.Data.Settings.UiSettingData.DeadReasons.Properties
{
    public class OtherReasonsProperty : BaseTypeBooleanObjProperty<DeadReasonSettingData>
    {
        public static readonly string METADATA_ID = DeadReasonMetadataId.OTHERREASONS_METADATA_ID;

        private string[] mBoolDisplay;
        public override string[] BoolDisplay { get { return mBoolDisplay; } }

        /// <summary>
        /// Direct access to Obj.OtherReasons. A false value makes ToUiSettingModel store
        /// Culled_OtherReasons, and AssignValue turns that code back into false.
        /// </summary>
        protected override Boolean? InternalValue
        {
            get { return Obj.OtherReasons; }
            set { Obj.OtherReasons = value; }
        }

        public OtherReasonsProperty()
        {
            Metadata = new ObjMetadata
            {
                Category = "selectedreason",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_SelectedReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_CulledOtherReasons,
                ValueType = DataType.Boolean
            };

            // Labels No then Yes, created in the constructor and not replaced afterwards.
            mBoolDisplay = new String[]{
                DataStrings.BooleanPropertyValue_No,
                DataStrings.BooleanPropertyValue_Yes
            };
        }
    }
}
