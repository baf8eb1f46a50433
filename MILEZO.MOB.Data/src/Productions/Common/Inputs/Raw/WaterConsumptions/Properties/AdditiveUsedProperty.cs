/*
 * Exposes a water consumption record's nullable Additive flag as a boolean property with localized
 * No and Yes display texts. Init builds both the daily input metadata and the display array. The
 * boolean-metadata constructor then copies Required.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions.Properties
{
    public static class AdditiveUsedProperty
    {
        public static readonly string METADATA_ID = "additiveused";
    }

    public class AdditiveUsedProperty<TObj> : BaseTypeBooleanObjProperty<TObj>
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
            get { return Obj.Additive; }
            set { Obj.Additive = value; }
        }

        public AdditiveUsedProperty()
        {
            Init();
        }

        public AdditiveUsedProperty(BooleanPropMetadata propMeta)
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
                Id = AdditiveUsedProperty.METADATA_ID,
                Name = AdditiveUsedProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.WaterConsumptionPropertyName_WaterConsumption),
                DisplayName = ProductionsPropertyStrings.WaterConsumptionPropertyName_AdditiveUsed,
                ValueType = DataType.Boolean
            };

            // Entries are listed No first and Yes second. BoolDisplay hands out this same array
            // instance on each call.
            mBoolDisplay = new[]
            {
                DataStrings.BooleanPropertyValue_No,
                DataStrings.BooleanPropertyValue_Yes
            };
        }
    }
}
