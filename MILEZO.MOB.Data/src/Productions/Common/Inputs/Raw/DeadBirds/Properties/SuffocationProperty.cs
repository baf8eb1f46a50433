/*
 * Maps the suffocation death count to a hidden numeric property grouped under "deadreason" with
 * the predator count, not with the culling reasons. Init builds its metadata in both constructors.
 * The settings-aware constructor then sets the range from propMeta and forces Required to false.
 */
using System;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class SuffocationProperty
    {
        public static readonly string METADATA_ID = global::MILEZO.MOB.Data.Settings.MetadataIds.DeadReasonMetadataId.SUFFOCATION_METADATA_ID;
    }

    public class SuffocationProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        protected override decimal? InternalValue
        {
            // The decimal passes through both accessors unchanged, and null is stored as null.
            get { return Obj.DeathReason_Suffocation; }
            set { Obj.DeathReason_Suffocation = value; }
        }

        public SuffocationProperty()
        {
            Init();
        }

        public SuffocationProperty(NumericPropMetadata propMeta)
        {
            Init();

            // Required is set after Init so that it is not overwritten, and it is false regardless
            // of settings.
            Metadata.Required = false;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        private void Init()
        {
            // DisplayName uses the suffocation death label, and DisplayCategory the dead-reason
            // label.
            Metadata = new ObjMetadata
            {
                Category = "deadreason",
                Id = SuffocationProperty.METADATA_ID,
                Name = SuffocationProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_DeadReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_DeathSuffocation,
                ValueType = DataType.NumericV2,
                Visible = false
            };
        }
    }
}
