/*
 * Maps the count of birds culled as small, a nullable decimal on the dead-bird object, to a hidden
 * numeric property in the "selectedreason" category. Construction always runs Init. With settings,
 * it also copies Min and Max and forces Required off.
 */
using System;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class SmallProperty
    {
        public static readonly string METADATA_ID = global::MILEZO.MOB.Data.Settings.MetadataIds.DeadReasonMetadataId.SMALL_METADATA_ID;
    }

    public class SmallProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        protected override decimal? InternalValue
        {
            // Both accessors pass Obj.DeathReason_Small through unchanged, including null.
            get { return Obj.DeathReason_Small; }
            set { Obj.DeathReason_Small = value; }
        }

        /// <summary>
        /// Used when no settings exist: no range is set, and Required keeps the ObjMetadata
        /// default.
        /// </summary>
        public SmallProperty()
        {
            Init();
        }

        public SmallProperty(NumericPropMetadata propMeta)
        {
            Init();

            Metadata.Required = false;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        private void Init()
        {
            // Each call builds a new ObjMetadata and discards any previous one.
            Metadata = new ObjMetadata
            {
                Category = "selectedreason",
                Id = SmallProperty.METADATA_ID,
                Name = SmallProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_SelectedReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_CulledSmall,
                ValueType = DataType.NumericV2,
                Visible = false
            };
        }
    }
}
