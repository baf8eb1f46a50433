/*
 * Maps the respiratory-diseases dead-bird count to a hidden numeric property under the
 * "selectedreason" category, labelled as a culling reason. Init builds the metadata for both
 * constructors. The settings constructor then applies the range from propMeta and clears the
 * required flag.
 */
using System;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class RespiratoryDiseasesProperty
    {
        /// <summary>
        /// Id and Name both use this shared DeadReasonMetadataId constant.
        /// </summary>
        public static readonly string METADATA_ID = global::MILEZO.MOB.Data.Settings.MetadataIds.DeadReasonMetadataId.RESPIRATORYDISEASES_METADATA_ID;
    }

    public class RespiratoryDiseasesProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        protected override decimal? InternalValue
        {
            get { return Obj.DeathReason_RespiratoryDiseases; }
            set { Obj.DeathReason_RespiratoryDiseases = value; }
        }

        public RespiratoryDiseasesProperty()
        {
            Init();
        }

        public RespiratoryDiseasesProperty(NumericPropMetadata propMeta)
        {
            // Order matters: Init assigns a new ObjMetadata, so a Required value set before it
            // would be overwritten.
            Init();

            Metadata.Required = false;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        private void Init()
        {
            // Visible false hides the count. DisplayCategory and DisplayName are the localized
            // selected-reason and culled-respiratory labels.
            Metadata = new ObjMetadata
            {
                Category = "selectedreason",
                Id = RespiratoryDiseasesProperty.METADATA_ID,
                Name = RespiratoryDiseasesProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_SelectedReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_CulledRespiratoryDiseases,
                ValueType = DataType.NumericV2,
                Visible = false
            };
        }
    }
}
