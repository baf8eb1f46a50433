/*
 * Numeric property for a row's Avg weight. The stored value passes through unchanged; only the
 * display unit, precision and symbol depend on the user's unit system, which Initialize chooses.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.Weights.Properties
{
    public class AvgProperty : BaseTypeNumericObjProperty<LocationWeightDailyAggr>
    {
        public static readonly string METADATA_ID = "avg";

        /// <summary>
        /// Read in Initialize rather than the constructor, so the unit follows the unit system in
        /// effect at initialization.
        /// </summary>
        private ApplicationSettings mAppSettings;

        protected override decimal? InternalValue
        {
            get => Obj.Avg;
            set
            {
                Obj.Avg = value;
            }
        }


        public AvgProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                ValueType = DataType.Numeric,
            };
        }

        public override void Initialize()
        {
            base.Initialize();
            // US and Imperial show pounds with 3 decimals, while Metric and any other value show
            // grams with no decimals.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Us:
                    Metadata.Unit = new Pound();
                    Metadata.Precision = 3;
                    break;
                case UnitSystem.Imperial:
                    Metadata.Unit = new Pound();
                    Metadata.Precision = 3;
                    break;
                case UnitSystem.Metric:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
                default:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
            }
            // Each Initialize builds a fresh unit object above, so the suffix is appended once per
            // call instead of accumulating. The result reads as the unit symbol, a slash, then the
            // suffix string.
            Metadata.Unit.Symbol = $"{Metadata.Unit.Symbol}/{ProductionsPropertyStrings.DailyInput_WeightPropertyCategory_PerBirdsUnit}";
        }
    }
}
