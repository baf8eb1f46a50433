/*
 * Maps one dead-bird cause count, other diseases, held as a nullable decimal on the object, to a
 * hidden numeric property in the "selectedreason" category. Both constructors share Init for the
 * fixed metadata, and only the settings-based constructor adds bounds.
 */
using System;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public class OtherDiseasesProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        protected override decimal? InternalValue
        {
            get { return Obj.DeathReason_OtherDiseases; }
            set { Obj.DeathReason_OtherDiseases = value; }
        }

        /// <summary>
        /// The parameterless form leaves Min and Max unset and Required at whatever a new
        /// ObjMetadata defaults to.
        /// </summary>
        public OtherDiseasesProperty()
        {
            Init();
        }

        public OtherDiseasesProperty(NumericPropMetadata propMeta)
        {
            Init();

            // Init replaces Metadata, so it must run before these lines or the edits would be
            // lost. Required is forced to false whatever propMeta says.
            Metadata.Required = false;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        private void Init()
        {
            Metadata = new ObjMetadata
            {
                Category = "selectedreason",
                Id = OtherDiseasesProperty.METADATA_ID,
                Name = OtherDiseasesProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_SelectedReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_CulledOtherDiseases,
                ValueType = DataType.NumericV2,
                Visible = false
            };
        }
    }
}
