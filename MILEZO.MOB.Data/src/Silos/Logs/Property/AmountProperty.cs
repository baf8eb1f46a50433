/*
 * Binds a silo log's Amount to a required numeric property with one decimal place. The constructor
 * keeps the application settings and builds the metadata, and Initialize later picks the weight
 * unit from the user's unit system, so this class sets the unit only once Initialize has run.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Silos.Logs.Property
{
    public class AmountProperty : BaseTypeNumericObjProperty<SiloLog>
    {
        private ApplicationSettings mAppSettings;

        protected override decimal? InternalValue
        {
            get => Obj.Amount;
            set => Obj.Amount = value;
        }

        public static readonly string METADATA_ID = "amount";

        public AmountProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.SiloLogPropertyName_Amount,
                Precision = 1,
                ValueType = DataType.NumericV2,
                Required = true
            };
        }

        public override void Initialize()
        {
            // The base step runs first so the unit chosen below is the last assignment. Example:
            // Imperial or Us gives Pound, while Metric or any unlisted value gives Kilogram.
            base.Initialize();
            switch ((long)mAppSettings.UserUnitSystem)
            {
                case (long)UnitSystem.Metric:
                    this.Metadata.Unit = new Kilogram();
                    break;
                case (long)UnitSystem.Imperial:
                case (long)UnitSystem.Us:
                    this.Metadata.Unit = new Pound();
                    break;

                default:
                    this.Metadata.Unit = new Kilogram();
                    break;
            }
        }
    }
}
