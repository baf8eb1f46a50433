/*
 * Exposes the DeathReason_Diarrhea count of a dead-bird record as a hidden numeric property in the
 * selected-reason category, with reads and writes going straight to the wrapped object. Init
 * builds the metadata for both constructors, and the property-list constructor then sets Required
 * to false and takes Min and Max from its numeric metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings.MetadataIds;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class DiarrheaProperty
    {
        public static readonly string METADATA_ID = DeadReasonMetadataId.DIARRHEA_METADATA_ID;
    }

    public class DiarrheaProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        /// <summary>
        /// No conversion or clamping happens here, and a null count passes through untouched.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                return Obj.DeathReason_Diarrhea;
            }
            set
            {
                Obj.DeathReason_Diarrhea = value;
            }
        }

        public DiarrheaProperty()
        {
            Init();
        }

        /// <summary>
        /// Used for property list for raw data type
        /// </summary>
        public DiarrheaProperty(NumericPropMetadata propMeta)
        {
            // Runs before the adjustments below because it replaces Metadata entirely.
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
                Id = DiarrheaProperty.METADATA_ID,
                Name = DiarrheaProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_SelectedReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_CulledDiarrhea,
                ValueType = DataType.NumericV2,
                Visible = false,
            };
        }
    }
}
