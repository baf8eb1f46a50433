/*
 * Defines boolean properties on DeadReasonSettingData, each bound to one nullable flag on the data
 * object. Each carries metadata with its id, a category and localized display strings, plus a
 * two-item BoolDisplay list with No first and Yes second. SmallProperty belongs to the
 * "selectedreason" category and is labelled as culled small. SuffocationProperty belongs to the
 * "deadreason" category. The metadata ids come from DeadReasonMetadataId, so each property's id
 * matches the shared constant for that reason.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;

namespace MILEZO.MOB.Data.Settings.UiSettingData.DeadReasons.Properties
{
    public class SmallProperty : BaseTypeBooleanObjProperty<DeadReasonSettingData>
    {
        public static readonly string METADATA_ID = DeadReasonMetadataId.SMALL_METADATA_ID;

        /// <summary>
        /// Filled once in the constructor and returned on every read of BoolDisplay.
        /// </summary>
        private string[] mBoolDisplay;
        public override string[] BoolDisplay => mBoolDisplay;

        protected override bool? InternalValue
        {
            get => Obj.Small;
            // Stores the nullable value as is, so null stays distinct from false.
            set => Obj.Small = value;
        }

        public SmallProperty()
        {
            Metadata = new ObjMetadata
            {
                Category = "selectedreason",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = Resources.ProductionsPropertyStrings.DeadBirdPropertyName_SelectedReason,
                DisplayName = Resources.ProductionsPropertyStrings.DeadBirdPropertyReason_CulledSmall,
                ValueType = DataType.Boolean,
            };

            // The labels are localized strings, read when the property is constructed.
            mBoolDisplay = new string[] {
                DataStrings.BooleanPropertyValue_No,
                DataStrings.BooleanPropertyValue_Yes
            };
        }
    }


    public class SuffocationProperty : BaseTypeBooleanObjProperty<DeadReasonSettingData>
    {
        public static readonly string METADATA_ID = DeadReasonMetadataId.SUFFOCATION_METADATA_ID;

        private string[] mBoolDisplay;
        public override string[] BoolDisplay => mBoolDisplay;

        protected override bool? InternalValue
        {
            get => Obj.Suffocation;
            // Stores the nullable value as is, so null stays distinct from false.
            set => Obj.Suffocation = value;
        }

        public SuffocationProperty()
        {
            // Grouped under "deadreason", while SmallProperty uses "selectedreason", so the two
            // properties appear under different display categories.
            Metadata = new ObjMetadata
            {
                Category = "deadreason",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = Resources.ProductionsPropertyStrings.DeadBirdPropertyName_DeadReason,
                DisplayName = Resources.ProductionsPropertyStrings.DeadBirdPropertyReason_DeathSuffocation,
                ValueType = DataType.Boolean,
            };

            mBoolDisplay = new string[] {
                DataStrings.BooleanPropertyValue_No,
                DataStrings.BooleanPropertyValue_Yes
            };
        }
    }
}
