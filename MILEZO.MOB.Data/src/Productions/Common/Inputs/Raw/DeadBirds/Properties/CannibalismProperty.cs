/*
 * Exposes the DeathReason_Cannibalism count of a dead-bird record as a hidden numeric property in
 * the selected-reason category, reading and writing the wrapped object directly. Init builds the
 * metadata for both constructors, and the property-list constructor then marks the value optional
 * and copies the allowed range from the numeric metadata it receives.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class CannibalismProperty
    {
        public static readonly string METADATA_ID = DeadReasonMetadataId.CANNIBALISM_METADATA_ID;
    }

    public class CannibalismProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        /// <summary>
        /// No conversion or clamping happens here, and null passes through in both directions.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                return Obj.DeathReason_Cannibalism;
            }
            set
            {
                Obj.DeathReason_Cannibalism = value;
            }
        }

        public CannibalismProperty()
        {
            Init();
        }

        /// <summary>
        /// Used for property list for raw data type
        /// </summary>
        public CannibalismProperty(NumericPropMetadata propMeta)
        {
            // Init replaces Metadata, so it has to run before Required, Min and Max are set.
            Init();
            Metadata.Required = false;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        private void Init()
        {
            Metadata = new ObjMetadata
            {
                Category = "selectedreason",
                Id = CannibalismProperty.METADATA_ID,
                Name = CannibalismProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_SelectedReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_CulledCannibalism,
                ValueType = DataType.NumericV2,
                Visible = false,
            };
        }
    }
}
