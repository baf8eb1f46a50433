/*
 * Exposes a batch record's EggWeight as a numeric property whose unit and precision follow the
 * user's unit system. The constructor stores the settings and builds the base metadata. Initialize
 * then chooses the unit, so the unit is not set until Initialize has run.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape.Property
{
    public class EggWeightProperty : BaseTypeNumericObjProperty<HousesDailyBatchByTime>
    {
        public static readonly string METADATA_ID = "eggweight";

        /// <summary>
        /// Kept from the constructor so Initialize can read UserUnitSystem later.
        /// </summary>
        private ApplicationSettings mAppSettings;

        protected override decimal? InternalValue
        {
            get
            {
                return Obj.EggWeight;
            }
            set
            {
                Obj.EggWeight = value;
            }
        }

        public EggWeightProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.HousesPropertyName_EggWeight,
                ValueType = DataType.Numeric,
            };
        }

        /// <summary>
        /// base.Initialize runs first, so the unit and precision chosen below are set after
        /// whatever the base initialization does.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // UserUnitSystem is an int compared with cast UnitSystem values. Metric gives grams
            // with no decimals, while Us and Imperial share pounds with three decimals.
            switch (mAppSettings.UserUnitSystem)
            {
                case (int)UnitSystem.Metric:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
                case (int)UnitSystem.Us:
                case (int)UnitSystem.Imperial:
                    Metadata.Unit = new Pound();
                    Metadata.Precision = 3;
                    break;
                // Any value outside the listed systems falls back to the metric choice of grams
                // with no decimals.
                default:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
            }
        }
    }
}
