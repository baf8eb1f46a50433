/*
 * Exposes a silo's amount unloaded today as a read-only, optional numeric property with one
 * decimal place, reading and writing Obj.FeedUnloadToday through InternalValue. The constructor
 * fixes the metadata and keeps the settings, and Initialize later sets the display unit from the
 * user's unit system.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Silos.Property
{
    /// <summary>
    /// Amount unloaded today; read-only and optional, one decimal place.
    /// </summary>
    public class FeedUnloadTodayProperty : BaseTypeNumericObjProperty<Silo>
    {
        /// <summary>
        /// Kept so Initialize can read the unit system when it runs rather than at construction.
        /// </summary>
        private ApplicationSettings mAppSettings;

        /// <summary>
        /// Maps the base class's value straight onto the silo's field, so a null passes through
        /// unchanged.
        /// </summary>
        protected override decimal? InternalValue
        {
            get => Obj.FeedUnloadToday;
            set => Obj.FeedUnloadToday = value;
        }

        public static readonly string METADATA_ID = "feedunloadtoday";

        public FeedUnloadTodayProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            // No Unit is set here; it stays unassigned until Initialize picks one.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.SiloPropertyName_FeedUnloadToday,
                Precision = 1,
                ReadOnly = true,
                Required = false,
                ValueType = DataType.NumericV2
            };
        }

        /// <summary>
        /// The unit follows the user's unit system as read at Initialize.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Both sides are cast to long, so the unit system and the enum cases compare as plain
            // numbers.
            switch ((long)mAppSettings.UserUnitSystem)
            {
                case (long)UnitSystem.Metric:
                    this.Metadata.Unit = new Kilogram();
                    break;
                // Imperial and US customary share pounds.
                case (long)UnitSystem.Imperial:
                case (long)UnitSystem.Us:
                    this.Metadata.Unit = new Pound();
                    break;

                // Unknown unit systems display kilograms.
                default:
                    this.Metadata.Unit = new Kilogram();
                    break;
            }
        }
    }
}
