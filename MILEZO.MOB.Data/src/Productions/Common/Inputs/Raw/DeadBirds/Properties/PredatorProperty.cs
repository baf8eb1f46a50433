/*
 * Maps the predator death count, a nullable decimal on the dead-bird object, to a hidden numeric
 * property. Unlike the culled-reason counts, its metadata sits in the "deadreason" category with
 * the dead-reason category label.
 */
using System;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.DeadBirds.Properties
{
    public static class PredatorProperty
    {
        public static readonly string METADATA_ID = global::MILEZO.MOB.Data.Settings.MetadataIds.DeadReasonMetadataId.PREDATOR_METADATA_ID;
    }

    public class PredatorProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IDeadBird
    {
        protected override decimal? InternalValue
        {
            // Reads and writes the decimal as is, so fractional values are not cut here.
            get { return Obj.DeathReason_Predator; }
            set { Obj.DeathReason_Predator = value; }
        }

        public PredatorProperty()
        {
            Init();
        }

        public PredatorProperty(NumericPropMetadata propMeta)
        {
            Init();

            // Min and Max come from settings, but Required is always false after this constructor.
            Metadata.Required = false;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        private void Init()
        {
            // Category "deadreason" groups this count with the other death-cause properties, such
            // as suffocation, rather than with the "selectedreason" culling reasons.
            Metadata = new ObjMetadata
            {
                Category = "deadreason",
                Id = PredatorProperty.METADATA_ID,
                Name = PredatorProperty.METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DeadBirdPropertyName_DeadReason,
                DisplayName = ProductionsPropertyStrings.DeadBirdPropertyReason_DeathPredators,
                ValueType = DataType.NumericV2,
                Visible = false
            };
        }
    }
}
