/*
 * Exposes water consumption per bird as an editable numeric property over an aggregated daily
 * record that stores only the total. Reads divide the stored sum by the animal count and writes
 * multiply it back, so the per-bird figure is never stored itself. Both constructors share Init
 * for metadata and limits; Initialize then picks the volume unit and precision from the user's
 * unit system and adds a per-bird suffix to the unit symbol.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;
using System;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Datas.Aggregated.Properties
{
    public class WaterConsumptionPerBirdCalculatedProperty : BaseTypeNumericObjProperty<WaterConsumptionDailyAggrData>
    {
        public static readonly string METADATA_ID = "waterconsumptionperbird";

        private ApplicationSettings mAppSettings = null;

        public WaterConsumptionPerBirdCalculatedProperty(ApplicationSettings appSettings)
        {
            Init(appSettings);
        }

        public WaterConsumptionPerBirdCalculatedProperty(ApplicationSettings appSettings, NumericPropMetadata propMetaData)
        {
            Init(appSettings);

            // Runs after Init so that the supplied Required, Min and Max replace the defaults Init
            // set.
            Metadata.Required = propMetaData.Required;
            Min = propMetaData.Min;
            Max = propMetaData.Max;
        }

        protected override decimal? InternalValue
        {
            get
            {
                // A missing total or a non-positive animal count yields null instead of a
                // division. Example: a Sum of 5000 over 250 birds reads as 20.
                if (Obj.ModelData.Model.Sum == null || Obj.TotalAnimal <= 0)
                    return null;
                else
                    return Obj.ModelData.Model.Sum / Obj.TotalAnimal;
            }
            set
            {
                // This is the inverse of the getter: writing 20 with 250 birds stores a Sum of
                // 5000, while a null value or no birds clears the Sum.
                if (value != null && Obj.TotalAnimal > 0)
                    Obj.ModelData.Model.Sum = Convert.ToDecimal(value) * Obj.TotalAnimal;
                else
                    Obj.ModelData.Model.Sum = null;
            }
        }

        public override void Initialize()
        {
            base.Initialize();

            // The gallon units show three decimals and millilitres show none; an unrecognised
            // system is treated as Metric.
            switch((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Us:
                    Metadata.Unit = new UsLiquidGallon();
                    Metadata.Precision = 3;
                    break;
                case UnitSystem.Imperial:
                    Metadata.Unit = new ImperialGallon();
                    Metadata.Precision = 3;
                    break;
                case UnitSystem.Metric:
                    Metadata.Unit = new Millilitre();
                    Metadata.Precision = 0;
                    break;
                default:
                    Metadata.Unit = new Millilitre();
                    Metadata.Precision = 0;
                    break;
            }

            // The suffix is appended to the symbol of the unit instance created just above, so it
            // appears once per Initialize call.
            Metadata.Unit.Symbol = string.Format("{0}/{1}", Metadata.Unit.Symbol, ProductionsPropertyStrings.DailyInput_PerBirdsUnit);
        }

        private void Init(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata
            {
                Category = "dailyinput",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.WaterConsumptionPropertyName_WaterConsumption),
                DisplayName = ProductionsPropertyStrings.WaterConsumptionPropertyName_WaterConsumptionPerBird,
                ValueType = DataType.Numeric
            };

            Metadata.Required = false;

            // These are the defaults for the single-argument constructor: not required, with
            // values from 0 to 9999.
            Decimal min = 0.0M;
            Min = min;
            Max = 9999;
        }
    }
}
