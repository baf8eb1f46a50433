/*
 * Exposes a water consumption record's nullable WaterTreatment flag as a boolean property with
 * localized No and Yes display texts. Init builds both the daily input metadata and the display
 * array. The boolean-metadata constructor then copies Required.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions.Properties
{
    public static class WaterTreatmentProperty
    {
        public static readonly string METADATA_ID = "watertreatment";
    }

    public class WaterTreatmentProperty<TObj> : BaseTypeBooleanObjProperty<TObj>
        where TObj : class, IWaterConsumption
    {
        /// <summary>
        /// Filled in Init, which every constructor calls, and returned as-is by BoolDisplay.
        /// </summary>
        private string[] mBoolDisplay;

        public override string[] BoolDisplay
        {
            get { return mBoolDisplay; }
        }

        protected override bool? InternalValue
        {
            get { return Obj.WaterTreatment; }
            set { Obj.WaterTreatment = value; }
        }

        public WaterTreatmentProperty()
        {
            Init();
        }

        public WaterTreatmentProperty(BooleanPropMetadata propMeta)
        {
            Init();

            // Comes after Init, since Init replaces Metadata and would discard this flag.
            Metadata.Required = propMeta.Required;
        }

        private void Init()
        {
            Metadata = new ObjMetadata()
            {
                Category = "dailyinput",
                Id = WaterTreatmentProperty.METADATA_ID,
                Name = WaterTreatmentProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.WaterConsumptionPropertyName_WaterConsumption),
                DisplayName = ProductionsPropertyStrings.WaterConsumptionPropertyName_WaterTreatment,
                ValueType = DataType.Boolean
            };

            // Entries are listed No first and Yes second. BoolDisplay returns this same array
            // instance on each call.
            mBoolDisplay = new[]
            {
                DataStrings.BooleanPropertyValue_No,
                DataStrings.BooleanPropertyValue_Yes
            };
        }
    }
}
