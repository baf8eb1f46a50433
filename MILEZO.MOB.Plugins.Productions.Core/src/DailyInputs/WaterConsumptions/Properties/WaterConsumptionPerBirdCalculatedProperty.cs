/*
 * Lets the user view and edit water consumption per bird while the record stores only the total:
 * reading divides by the animal count, and writing multiplies by it. Both constructors run Init,
 * which sets the metadata, makes the value optional and sets bounds of 0 to 9999. The second
 * constructor then replaces the required flag and bounds with the supplied numeric metadata.
 * Initialize picks the unit and precision from the user's unit system and appends a per-bird
 * suffix to the unit symbol.
 */
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.WaterConsumptions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.WaterConsumptions.Properties
{
    public static class WaterConsumptionPerBirdCalculatedProperty
    {
        public static readonly string METADATA_ID = "waterconsumptionperbird";
    }
    public class WaterConsumptionPerBirdCalculatedProperty<TObj> : BaseTypeNumericObjProperty<WaterConsumptionData<TObj>>
        where TObj : IWaterConsumption
    {
        ApplicationSettings mAppSettings;
        #region Property Overriden Methods
        protected override decimal? InternalValue
        {
            get
            {
                // Returns null unless there is both a total and a positive animal count; 5000 over
                // 25 animals reads as 200.
                if (Obj.ModelData.Model.TotalWaterConsumption.HasValue && Obj.TotalAnimal > 0)
                {
                    return Obj.ModelData.Model.TotalWaterConsumption.GetValueOrDefault() / (decimal)Obj.TotalAnimal;
                }

                return null;
            }
            set 
            {
                // Writing null, or writing with no animals, clears the stored total rather than
                // keeping the old one. Writing 200 per bird for 25 animals stores 5000.
                if (value.HasValue && Obj.TotalAnimal > 0)
                {
                    Obj.ModelData.Model.TotalWaterConsumption = Convert.ToDecimal(value) * (decimal)Obj.TotalAnimal;
                }
                else
                {
                    Obj.ModelData.Model.TotalWaterConsumption = null;
                }
            }
        }
        #endregion
        #region Constructors
        public WaterConsumptionPerBirdCalculatedProperty(ApplicationSettings appSettings)
        {
            Init(appSettings);
        }
        public WaterConsumptionPerBirdCalculatedProperty(ApplicationSettings appSettings, NumericPropMetadata propMetaData)
        {
            Init(appSettings);
            // Init runs first, so these values replace its defaults.
            Metadata.Required = propMetaData.Required;
            Min = propMetaData.Min;
            Max = propMetaData.Max;
        }
        #endregion
        #region Property Method Overrides
        public override void Initialize()
        {
            base.Initialize();

            switch ((Shared.Core.Units.UnitSystem)mAppSettings.UserUnitSystem)
            {
                case Shared.Core.Units.UnitSystem.Us:
                    Metadata.Unit = new Shared.Core.Units.UsLiquidGallon();
                    Metadata.Precision = 3;
                    break;

                case Shared.Core.Units.UnitSystem.Imperial:
                    Metadata.Unit = new Shared.Core.Units.ImperialGallon();
                    Metadata.Precision = 3;
                    break;

                case Shared.Core.Units.UnitSystem.Metric:
                    Metadata.Unit = new Shared.Core.Units.Millilitre();
                    Metadata.Precision = 0;
                    break;

                default:
                    Metadata.Unit = new Shared.Core.Units.Millilitre();
                    Metadata.Precision = 0;
                    break;
            }

            // A new unit object is created above on every call, so the per-bird suffix is added
            // once and never doubles when Initialize runs again.
            Metadata.Unit.Symbol = string.Format("{0}/{1}", Metadata.Unit.Symbol, ProductionsPropertyStrings.DailyInput_PerBirdsUnit);
        }
        #endregion
        #region Class Methods
        private void Init(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata()
            {
                Category = "dailyinput",
                Id = WaterConsumptionPerBirdCalculatedProperty.METADATA_ID,
                Name = WaterConsumptionPerBirdCalculatedProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput,
                ProductionsPropertyStrings.WaterConsumptionPropertyName_WaterConsumption),
                DisplayName = ProductionsPropertyStrings.WaterConsumptionPropertyName_WaterConsumptionPerBird,
                ValueType = DataType.Numeric
            };

            // Defaults for every instance; the metadata constructor overwrites them afterwards.
            Metadata.Required = false;
            Min = 0;
            Max = 9999;
        }
        #endregion
    }
}
