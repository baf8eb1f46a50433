/*
 * Binds a silo's Capacity to a one-decimal numeric property whose required flag and Min/Max bounds
 * come from the shared SiloObjectInfoExtensions description. Initialize then sets the weight unit
 * from the user's unit system: kilograms unless the system is Imperial or Us.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Main;

namespace MILEZO.MOB.Data.Silos.Property
{
    public class CapacityProperty : BaseTypeNumericObjProperty<Silo>
    {
        private ApplicationSettings mAppSettings;

        protected override decimal? InternalValue
        {
            get => Obj.Capacity;
            set => Obj.Capacity = value;
        }

        public static readonly string METADATA_ID = "capacity";

        public CapacityProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            var siloInfo = new SiloObjectInfoExtensions();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.SiloPropertyName_Capacity,
                Precision = 1,
                Required = siloInfo.Capacity.Required,
                ValueType = DataType.NumericV2
            };
            // The bounds are copied once, at construction, from the shared definition, so changes
            // there apply only to properties created afterwards.
            this.Min = siloInfo.Capacity.Min;
            this.Max = siloInfo.Capacity.Max;
        }

        public override void Initialize()
        {
            // Called before the switch so that the unit set here overrides any unit the base step
            // assigns.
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
