/*
 * Exposes LightInput.Batchday as a numeric property, with its required flag and its bounds taken
 * from the supplied metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.LightInputs.Properties
{
    public class BatchDayProperty : BaseTypeNumericObjProperty<LightInput>
    {
        public static readonly string METADATA_ID = "batchday";

        protected override decimal? InternalValue 
        { 
            get => this.Obj.Batchday; 
            // The decimal is cast to int, which truncates toward zero: 3.7 stores 3 and -1.5
            // stores -1.
            set => this.Obj.Batchday = (int)value.Value;
        }

        public BatchDayProperty(NumericPropMetadata propMeta) : base()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = ProductionsPropertyStrings.LightInputPropertyName_BatchDay,
                ValueType = DataType.NumericV2,
                Required = propMeta.Required
            };
            // Bounds are copied from propMeta unchanged; this class itself does no range check.
            Min = propMeta.Min;
            Max = propMeta.Max;
        }
    }
}
