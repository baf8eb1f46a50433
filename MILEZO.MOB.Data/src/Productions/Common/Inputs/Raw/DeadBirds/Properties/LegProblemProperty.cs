/*
 * Exposes the DeathReason_LegProblem count of a dead-bird record as a hidden numeric property in
 * the selected-reason category, reading and writing the wrapped object directly. Init creates the
 * metadata for both constructors, and the property-list constructor then sets the value as
 * optional and copies the allowed range from the numeric metadata it receives.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class LegProblemProperty
    {
        public static readonly string METADATA_ID = DeadReasonMetadataId.LEGPROBLEM_METADATA_ID;
    }

    public class LegProblemProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        /// <summary>
        /// No clamping or conversion happens here, so null and out-of-range numbers pass through as
        /// they are.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                return Obj.DeathReason_LegProblem;
            }
            set
            {
                Obj.DeathReason_LegProblem = value;
            }
        }

        public LegProblemProperty()
        {
            Init();
        }

        /// <summary>
        /// Used for property list for raw data type
        /// </summary>
        public LegProblemProperty(NumericPropMetadata propMeta)
        {
            // Init replaces Metadata, so it precedes the Required, Min and Max assignments.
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
                Id = LegProblemProperty.METADATA_ID,
                Name = LegProblemProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_SelectedReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_CulledLegProblem,
                ValueType = DataType.NumericV2,
                Visible = false,
            };
        }
    }
}
