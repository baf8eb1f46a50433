/*
 * Exposes the WaterPerBird value of a CurveWaterValue as a numeric property whose display unit
 * follows the user's unit system. Initialize picks the unit and the allowed range, and GetDisplay
 * renders the converted value through the base class.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.CurveProfiles.WaterValues.Property
{
    public class WaterPerBirdProperty: BaseTypeNumericObjProperty<CurveWaterValue>
    {
        public static readonly string METADATA_ID = "waterperbird";
        private ApplicationSettings mAppSettings;

        /// <summary>
        /// Reads and writes Obj.WaterPerBird directly, so a null value passes through in both
        /// directions.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                return Obj.WaterPerBird;
            }

            set
            {
                Obj.WaterPerBird = value;
            }
        }

        public WaterPerBirdProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = string.Empty,
                ValueType = DataType.Numeric,
                Precision = 2
            };
        }

        public override void Initialize()
        {
            base.Initialize();
            // US and Imperial use their gallons at the default precision of 2; metric and any
            // unknown value use millilitres with no decimals.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Us:
                    Metadata.Unit = new UsLiquidGallon();
                    break;
                case UnitSystem.Imperial:
                    Metadata.Unit = new ImperialGallon();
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

            // Once the unit is set, the converted value is bounded from 0 up to 99999999.
            ConvertedMin = 0;
            ConvertedMax = 99999999;
        }

        public override string GetDisplay()
        {
            return GetConvertedNumericDisplayValue();
        }
    }
}
