/*
 * Exposes a feed-consumption aggregate's Sum as a numeric object property with id "sum". Its
 * display unit and precision follow the user's unit system.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.FeedConsumptions.Properties
{
    public class SumProperty : BaseTypeNumericObjProperty<LocationFeedConsumptionDailyAggr>
    {
        public static readonly string METADATA_ID = "sum";

        /// <summary>
        /// Kept so that Initialize reads UserUnitSystem at the time it runs, not when the property
        /// is built.
        /// </summary>
        ApplicationSettings mAppSettings;

        protected override decimal? InternalValue { get => Obj.Sum; set => Obj.Sum = value; }

        public SumProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                ValueType = DataType.Numeric
            };
        }

        /// <summary>
        /// Calls base.Initialize first, then sets Unit and Precision on Metadata. Each call creates
        /// a new unit object.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Every branch sets a precision of 2. Metric, and any value not listed, falls back to
            // kilograms.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                // For example, a setting that casts to UnitSystem.Us gives ShortTon, and Imperial
                // gives LongTon.
                case UnitSystem.Us:
                    Metadata.Unit = new ShortTon();
                    Metadata.Precision = 2;
                    break;
                case UnitSystem.Imperial:
                    Metadata.Unit = new LongTon();
                    Metadata.Precision = 2;
                    break;
                case UnitSystem.Metric:
                    Metadata.Unit = new Kilogram();
                    Metadata.Precision = 2;
                    break;
                default:
                    Metadata.Unit = new Kilogram();
                    Metadata.Precision = 2;
                    break;
            }
        }
    }
}
