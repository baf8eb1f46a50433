/*
 * Provides the read-only average egg weight of one weighing as a numeric daily-input property,
 * derived from the model's total weight and number of weighed eggs. The constructor sets the
 * metadata, and Initialize, which must follow, picks gram or pound and the precision from the
 * user's unit system. The value is computed on every read and never stored.
 */
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggWeights;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Portrait;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggWeights.Properties
{
    public static class AvgEggWeightProperty
    {
        #region IDs

        public static readonly string METADATA_ID = "avgeggweight";

        #endregion
    }

    public class AvgEggWeightProperty<TObj> : BaseTypeNumericObjProperty<EggWeightData<TObj>> where TObj : IEggWeight
    {
        #region Variable

        private ApplicationSettings mAppSettings;
        #endregion

        #region Implementation
        /// <summary>
        /// Returns null unless both TotalWeight and NumOfWeighedEggs are set; for example, a total
        /// of 620 over 10 eggs gives 62.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                if ((Obj.ModelData.Model.TotalWeight.HasValue) && (Obj.ModelData.Model.NumOfWeighedEggs.HasValue))
                {
                    // A zero egg count yields 0 instead of dividing by zero.
                    if (Obj.ModelData.Model.NumOfWeighedEggs == 0)
                        return 0M;
                    return Obj.ModelData.Model.TotalWeight / Obj.ModelData.Model.NumOfWeighedEggs;
                }
                return null;
            }
            // Writes are ignored, since the average only follows from its inputs.
            set
            {
            }
        }

        #endregion
        #region Constructors
        public AvgEggWeightProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata()
            {
                Category = "dailyinput",
                Id = AvgEggWeightProperty.METADATA_ID,
                Name = AvgEggWeightProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.EggWeightPropertyName_EggWeight),
                DisplayName = ProductionsPropertyStrings.DailyInputPropertyName_EggWeight,
                ValueType = DataType.Numeric,
                ReadOnly = true,
            };
        }
        #endregion

        #region Method
        public override void Initialize()
        {
            base.Initialize();

            // Metric and unlisted values use grams with 0 decimals; Imperial and Us use pounds
            // with 3.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Metric:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
                case UnitSystem.Imperial:
                    Metadata.Unit = new Pound();
                    Metadata.Precision = 3;
                    break;
                case UnitSystem.Us:
                    Metadata.Unit = new Pound();
                    Metadata.Precision = 3;
                    break;
                default:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
            }
        }

        #endregion
    }
}
