/*
 * Binds the Emaciated flag of a DeadReasonSettingData to a boolean editor property in the
 * "selectedreason" category. The flag name and the stored code differ.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using System;

namespace MILEZO.MOB.Data.Settings.UiSettingData.DeadReasons.Properties
{
    public class EmaciatedProperty : BaseTypeBooleanObjProperty<DeadReasonSettingData>
    {
        public static readonly string METADATA_ID = DeadReasonMetadataId.EMACIATED_METADATA_ID;

        private string[] mBoolDisplay;
        public override string[] BoolDisplay { get { return mBoolDisplay; } }

        /// <summary>
        /// Direct access to Obj.Emaciated. A false value is stored under the code Culled_Skinny,
        /// which also matches the display name chosen below.
        /// </summary>
        protected override Boolean? InternalValue
        {
            get { return Obj.Emaciated; }
            set { Obj.Emaciated = value; }
        }

        public EmaciatedProperty()
        {
            Metadata = new ObjMetadata
            {
                Category = "selectedreason",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_SelectedReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_CulledSkinny,
                ValueType = DataType.Boolean
            };
            // Two labels, No first then Yes, set in the constructor and never changed.
            mBoolDisplay = new String[]{
                DataStrings.BooleanPropertyValue_No,
                DataStrings.BooleanPropertyValue_Yes
            };
        }
    }
}
