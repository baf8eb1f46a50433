/*
 * Exposes the DeathReason_Emaciated count of a dead-bird record as a hidden numeric property in
 * the selected-reason category, labelled with the skinny culled-reason text. Both constructors
 * call Init for the metadata, and the one taking numeric metadata then marks the value optional
 * and copies its Min and Max.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class EmaciatedProperty
    {
        public static readonly string METADATA_ID = DeadReasonMetadataId.EMACIATED_METADATA_ID;
    }

    public class EmaciatedProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        /// <summary>
        /// Reads and writes go straight to Obj with no checks, so null is kept.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                return Obj.DeathReason_Emaciated;
            }
            set
            {
                Obj.DeathReason_Emaciated = value;
            }
        }

        public EmaciatedProperty()
        {
            Init();
        }

        /// <summary>
        /// Used for property list for raw data type
        /// </summary>
        public EmaciatedProperty(NumericPropMetadata propMeta)
        {
            // Init swaps in a new Metadata object, so the Required change has to follow it.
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
                Id = EmaciatedProperty.METADATA_ID,
                Name = EmaciatedProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_SelectedReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_CulledSkinny,
                ValueType = DataType.NumericV2,
                Visible = false,
            };
        }
    }
}
