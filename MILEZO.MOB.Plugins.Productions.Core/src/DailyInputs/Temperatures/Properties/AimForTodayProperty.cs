/*
 * Presents the day's target temperature from a TemperatureData record as a read-only numeric
 * summary property, either as one value or as a min–max range. Initialize must run before display,
 * because it picks Celsius or Fahrenheit from the user's unit system and every symbol lookup reads
 * Metadata.Unit. Each stored value passes through the chosen unit's conversion before it is
 * formatted, and IsEmptyValue decides whether GetDisplay shows figures or a dash.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Helper;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Temperatures.Properties
{
    public class AimForTodayProperty : BaseTypeStringObjProperty<TemperatureData>
    {
        public static readonly string METADATA_ID = "aimfortoday";

        /// <summary>
        /// Kept only so Initialize can read the user's unit system.
        /// </summary>
        private ApplicationSettings mAppSettings = null;

        public AimForTodayProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata
            {
                Category = "summary",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.DailyInputPropertyCategory_Summary,
                DisplayName = ProductionsPropertyStrings.DailyInputPropertyName_AimForToday,
                ValueType = DataType.Numeric,
                Precision = 1,
                ReadOnly = true
            };
        }

        protected override string InternalValue
        {
            get
            {
                // A single target takes precedence over the range; when it is null, the range text
                // is built from both bounds, each converted separately.
                if (Obj.AimForToday != null)
                    return string.Format("{0}", GetConvertedValue(Obj.AimForToday));
                else
                    return string.Format("{0} - {1}", GetConvertedValue(Obj.AimForTodayMin), GetConvertedValue(Obj.AimForTodayMax));
            }
            // Writes are ignored, in line with ReadOnly in the metadata.
            set
            {
            }
        }

        public override void Initialize()
        {
            base.Initialize();

            // Us and Imperial both map to Fahrenheit; Metric and any unrecognised value fall back
            // to Celsius.
            switch((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Metric:
                    Metadata.Unit = new Celsius();
                    break;
                case UnitSystem.Us:
                case UnitSystem.Imperial:
                    Metadata.Unit = new Fahrenheit();
                    break;
                default:
                    Metadata.Unit = new Celsius();
                    break;
            }
        }

        public override bool IsEmptyValue()
        {

            if (Obj != null)
            {
                // A lone bound does not count: a record with only AimForTodayMin set is still
                // empty, so GetDisplay shows a dash.
                if (Obj.AimForToday != null || (Obj.AimForTodayMax != null && Obj.AimForTodayMin != null))
                    return false;
            }

            return true;
        }

        protected decimal? GetConvertedValue(decimal? value)
        {
            decimal? convertedValue = value;

            // A null value, or a Unit not yet set by Initialize, is returned unchanged.
            if (value != null && Metadata.Unit != null)
                convertedValue = Metadata.Unit.GetConvertedValue(value.Value);

            return convertedValue;
        }

        protected string GetConvertedNumericDisplayValue(decimal? value)
        {
            string displayValue = string.Empty;

            // This checks the whole record rather than the argument, so a null argument on a
            // non-empty record is formatted as 0 through GetValueOrDefault.
            if (IsEmptyValue())
                return "-";

            displayValue = DisplayDataHelper.GetNumberDisplayValue(GetConvertedValue(value).GetValueOrDefault(), Metadata.Precision);

            return displayValue;
        }

        public override string GetDisplay()
        {
            string display = "-";

            if (!IsEmptyValue())
            {
                // The range branch repeats the unit symbol after each bound, giving text shaped
                // like "min symbol - max symbol"; Metadata.Unit is read without a null check, so
                // Initialize must already have run.
                if (Obj.AimForToday != null)
                    display = string.Format("{0} {1}",
                        GetConvertedNumericDisplayValue(Obj.AimForToday),
                        Metadata.Unit.Symbol);
                else
                    display = string.Format("{0} {1} - {2} {3}",
                        GetConvertedNumericDisplayValue(Obj.AimForTodayMin),
                        Metadata.Unit.Symbol,
                        GetConvertedNumericDisplayValue(Obj.AimForTodayMax),
                        Metadata.Unit.Symbol);
            }

            return display;
        }
    }
}
