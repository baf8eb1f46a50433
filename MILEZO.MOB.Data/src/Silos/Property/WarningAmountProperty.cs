/*
 * Binds a silo's WarningAmount to a one-decimal numeric property whose required flag and bounds
 * come from the shared description. The constructor starts the unit as kilograms, and Initialize
 * replaces it according to the user's unit system.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Main;

namespace MILEZO.MOB.Data.Silos.Property
{
    public class WarningAmountProperty : BaseTypeNumericObjProperty<Silo>
    {
        private ApplicationSettings mAppSettings;

        protected override decimal? InternalValue
        {
            get => Obj.WarningAmount;
            set => Obj.WarningAmount = value;
        }

        public static readonly string METADATA_ID = "warningamount";

        public WarningAmountProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            var siloInfo = new SiloObjectInfoExtensions();
            // Unlike the other weight properties, this one sets the unit here already, so the
            // metadata has kilograms even before Initialize runs.
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.SiloPropertyName_WarningAmount,
                Precision = 1,
                Unit = new Kilogram(),
                ValueType = DataType.NumericV2,
                Required = siloInfo.WarningAmount.Required
            };
            // Min and Max are copied from the shared definition when the property is built.
            this.Min = siloInfo.WarningAmount.Min;
            this.Max = siloInfo.WarningAmount.Max;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Overrides the constructor's unit: Imperial or Us yields Pound, while Metric or any
            // other value yields Kilogram again.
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
