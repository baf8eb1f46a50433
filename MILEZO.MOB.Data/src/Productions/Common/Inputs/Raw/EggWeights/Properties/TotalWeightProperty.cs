/*
 * Exposes an egg weight record's total weight as a numeric property whose unit follows the user's
 * unit system. The constructors keep the ApplicationSettings reference and build the base metadata
 * in Init. The settings are read only later, in Initialize, which picks grams with no decimals or
 * pounds with three. The metadata constructor also copies Required and the Min and Max bounds.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.EggWeights.Properties
{
    public static class TotalWeightProperty
    {
        public static readonly string METADATA_ID = "totalweight";
    }

    public class TotalWeightProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IEggWeight
    {
        /// <summary>
        /// Kept from construction so that Initialize can read UserUnitSystem at the time it runs.
        /// </summary>
        private ApplicationSettings mAppSettings;

        protected override decimal? InternalValue
        {
            get { return Obj.TotalWeight; }
            set { Obj.TotalWeight = value; }
        }

        public TotalWeightProperty(
             ApplicationSettings  appSettings
            )
        {
            Init(appSettings);
        }

        public TotalWeightProperty(
             ApplicationSettings  appSettings
            ,NumericPropMetadata  propMeta
            )
        {
            Init(appSettings);

            Metadata.Required = propMeta.Required;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        public override void Initialize()
        {
            base.Initialize();

            // The stored setting is cast to UnitSystem. Any value other than Us or Imperial,
            // including values outside the named members, gets grams.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Metric:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
                case UnitSystem.Us:
                case UnitSystem.Imperial:
                    // Us and Imperial share the pound with three decimal places, so a value such
                    // as 1.234 lb keeps all its digits, while grams keep none.
                    Metadata.Unit = new Pound();
                    Metadata.Precision = 3;
                    break;
                default:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
            }
        }

        private void Init(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata()
            {
                Category = "dailyinput",
                Id = TotalWeightProperty.METADATA_ID,
                Name = TotalWeightProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.EggWeightPropertyName_EggWeight),
                DisplayName = ProductionsPropertyStrings.EggWeightPropertyName_TotalWeight,
                ValueType = DataType.NumericV2
            };
        }
    }
}
