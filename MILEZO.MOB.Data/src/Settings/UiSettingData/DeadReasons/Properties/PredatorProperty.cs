/*
 * Binds the Predator flag of a DeadReasonSettingData to a boolean editor property in the
 * "deadreason" category. The flag is named Predator, but its code is Death_Predators.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using System;

namespace MILEZO.MOB.Data.Settings.UiSettingData.DeadReasons.Properties
{
    public class PredatorProperty : BaseTypeBooleanObjProperty<DeadReasonSettingData>
    {
        public static readonly string METADATA_ID = DeadReasonMetadataId.PREDATOR_METADATA_ID;

        private string[] mBoolDisplay;
        public override string[] BoolDisplay { get { return mBoolDisplay; } }

        /// <summary>
        /// Gets and sets Obj.Predator directly. False here is stored as Death_Predators, and null
        /// is treated like true.
        /// </summary>
        protected override Boolean? InternalValue
        {
            get { return Obj.Predator; }
            set { Obj.Predator = value; }
        }

        public PredatorProperty()
        {
            Metadata = new ObjMetadata
            {
                Category = "deadreason",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_DeadReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_DeathPredators,
                ValueType = DataType.Boolean
            };

            // Two labels, No first and then Yes, built once by the constructor.
            mBoolDisplay = new String[]{
                DataStrings.BooleanPropertyValue_No,
                DataStrings.BooleanPropertyValue_Yes
            };
        }
    }
}
