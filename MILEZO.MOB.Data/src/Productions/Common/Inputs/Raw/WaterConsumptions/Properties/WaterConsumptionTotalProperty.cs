/*
 * Exposes a water consumption record's total as a numeric property measured in a volume unit
 * chosen from the user's unit system. The constructor stores the settings and builds metadata with
 * Required, two decimals and the Min and Max bounds. Initialize, called later, reads the settings
 * and sets only the unit, so the two-decimal precision from construction applies in every case.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions.Properties
{
    public static class WaterConsumptionTotalProperty
    {
        public static readonly string METADATA_ID = "waterconsumptiontotal";
    }

    public class WaterConsumptionTotalProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IWaterConsumption
    {
        /// <summary>
        /// Read only in Initialize, so a unit system change made between construction and
        /// Initialize is picked up.
        /// </summary>
        private ApplicationSettings mAppSettings;

        protected override decimal? InternalValue
        {
            get { return Obj.TotalWaterConsumption; }
            set
            {
                // Convert.ToDecimal returns the same number for a non-null value, so 250.75 stays
                // 250.75. Null clears the stored total.
                if (value != null)
                    Obj.TotalWaterConsumption = Convert.ToDecimal(value);
                else
                    Obj.TotalWaterConsumption = null;
            }
        }

        public WaterConsumptionTotalProperty(
             ApplicationSettings appSettings
            ,NumericPropMetadata propMetaData)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata()
            {
                Category = "dailyinput",
                Id = WaterConsumptionTotalProperty.METADATA_ID,
                Name = WaterConsumptionTotalProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.WaterConsumptionPropertyName_WaterConsumption),
                DisplayName = ProductionsPropertyStrings.WaterConsumptionPropertyName_WaterConsumptionTotal,
                ValueType = DataType.NumericV2,
                Precision = 2,
                Required = propMetaData.Required,
            };

            Min = propMetaData.Min;
            Max = propMetaData.Max;
        }

        public override void Initialize()
        {
            base.Initialize();

            // Us gives US liquid gallons and Imperial gives imperial gallons. Metric, or any value
            // outside these cases, gives litres.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Us:
                    Metadata.Unit = new UsLiquidGallon();
                    break;
                case UnitSystem.Imperial:
                    Metadata.Unit = new ImperialGallon();
                    break;
                case UnitSystem.Metric:
                    Metadata.Unit = new Litre();
                    break;
                default:
                    Metadata.Unit = new Litre();
                    break;
            }
        }
    }
}
