/*
 * Exposes LightInput.Intensity as a numeric property in lux with zero precision, with its required
 * flag and bounds taken from the given metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;
using System;

namespace MILEZO.MOB.Data.Productions.LightInputs.Properties
{
    public class IntensityProperty : BaseTypeNumericObjProperty<LightInput>
    {
        public static readonly string METADATA_ID = "intensity";
        protected override decimal? InternalValue
        {
            get => Obj.Intensity;
            // The cast to int truncates, so 250.9 stores 250.
            set => this.Obj.Intensity = (int)value.Value;
        }

        public IntensityProperty(NumericPropMetadata propMeta) : base()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = ProductionsPropertyStrings.LightInputPropertyName_Lux,
                Precision = 0,
                ValueType = DataType.NumericV2,
                Required = propMeta.Required,
                Unit = new Lux()
            };
            // Bounds are copied unchanged; this class does no range check itself.
            this.Min = propMeta.Min;
            this.Max = propMeta.Max;
        }
    }
}
