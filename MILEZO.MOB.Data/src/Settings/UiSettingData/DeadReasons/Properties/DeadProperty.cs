/*
 * Binds the Dead flag of a DeadReasonSettingData to a boolean editor property in the "deadreason"
 * category, where edits change the flag object in place.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using System;

namespace MILEZO.MOB.Data.Settings.UiSettingData.DeadReasons.Properties
{
    public class DeadProperty : BaseTypeBooleanObjProperty<DeadReasonSettingData>
    {
        public static readonly string METADATA_ID = DeadReasonMetadataId.DEAD_METADATA_ID;

        private string[] mBoolDisplay;
        public override string[] BoolDisplay { get { return mBoolDisplay; } }

        /// <summary>
        /// Gets and sets Obj.Dead directly. A false value is saved as Death_Dead, and a null value
        /// is saved like true, leaving the reason out.
        /// </summary>
        protected override Boolean? InternalValue
        {
            get { return Obj.Dead; }
            set { Obj.Dead = value; }
        }

        public DeadProperty()
        {
            // DisplayCategory and Category both place this property with the death reasons rather
            // than the culled ones.
            Metadata = new ObjMetadata
            {
                Category = "deadreason",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_DeadReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_DeathDead,
                ValueType = DataType.Boolean
            };

            mBoolDisplay = new String[]{
                DataStrings.BooleanPropertyValue_No,
                DataStrings.BooleanPropertyValue_Yes
            };
        }
    }
}
