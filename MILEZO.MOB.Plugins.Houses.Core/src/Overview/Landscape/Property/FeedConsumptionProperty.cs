/*
 * Exposes a batch record's FeedConsumption as a numeric property whose unit and precision follow
 * the user's unit system. The constructor stores the settings, and Initialize later picks the unit
 * and precision. Metric uses grams and the Us and Imperial systems use ounces, so Initialize must
 * run before the value is shown in the right unit.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Plugins.Houses.Core.Overview.Landscape.Property
{
    public class FeedConsumptionProperty : BaseTypeNumericObjProperty<HousesDailyBatchByTime>
    {
        public static readonly string METADATA_ID = "feedconsumption";

        /// <summary>
        /// Read only in Initialize, so the settings passed in must hold the user's unit system by
        /// then.
        /// </summary>
        private ApplicationSettings mAppSettings;

        protected override decimal? InternalValue
        {
            get
            {
                return Obj.FeedConsumption;
            }
            set
            {
                Obj.FeedConsumption = value;
            }
        }

        public FeedConsumptionProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.HousesPropertyName_FeedConsumption,
                ValueType = DataType.Numeric,
            };
        }

        public override void Initialize()
        {
            base.Initialize();

            // Us and Imperial both map to ounces with one decimal, for example 3.5 oz. Metric maps
            // to whole grams.
            switch (mAppSettings.UserUnitSystem)
            {
                case (int)UnitSystem.Metric:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
                case (int)UnitSystem.Us:
                case (int)UnitSystem.Imperial:
                    Metadata.Unit = new Ounce();
                    Metadata.Precision = 1;
                    break;
                // An unknown unit system is treated like Metric, giving grams with no decimals.
                default:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
            }
        }
    }
}
