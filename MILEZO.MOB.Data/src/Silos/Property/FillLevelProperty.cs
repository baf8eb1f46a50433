/*
 * Binds a silo's FillLevel to a hidden one-decimal numeric property. The constructor keeps the
 * application settings, and Initialize uses them to set the weight unit, so the metadata gets no
 * unit from this class until Initialize runs.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Silos.Property
{
    public class FillLevelProperty : BaseTypeNumericObjProperty<Silo>
    {
        private ApplicationSettings mAppSettings;
        protected override decimal? InternalValue
        {
            get => Obj.FillLevel;
            set => Obj.FillLevel = value;
        }

        public static readonly string METADATA_ID = "filllevel";

        public FillLevelProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.SiloPropertyName_FillLevel,
                Precision = 1,
                ValueType = DataType.NumericV2,
                Visible = false
            };
        }

        public override void Initialize()
        {
            // Runs before the switch so that the unit picked below is not replaced by the base
            // step.
            base.Initialize();
            // The enum is compared as a long. Metric gives Kilogram, Imperial and Us both give
            // Pound, and any other value falls back to Kilogram.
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
