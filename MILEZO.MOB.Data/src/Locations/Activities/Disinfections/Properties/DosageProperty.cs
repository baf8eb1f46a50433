/*
 * Edits a disinfection's Dosage as a numeric property with two decimals. Bounds and the required
 * flag come from the shared object info. After base initialization, Initialize picks a volume unit
 * from the user's unit system.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.Disinfections.Properties
{
    public class DosageProperty : BaseTypeNumericObjProperty<LocationDisinfection>
    {
        public static readonly string METADATA_ID = "dosage";

        private ApplicationSettings mAppSettings;

        protected override decimal? InternalValue
        {
            get => Obj.Dosage;
            set => Obj.Dosage = value;
        }

        /// <summary>
        /// The settings are kept because the unit is chosen later in Initialize, not here.
        /// </summary>
        public DosageProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            LocationDisinfectionObjectInfo objectInfo = new LocationDisinfectionObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.DisinfectionPropertyName_Dosage,
                Precision = 2,
                ValueType = DataType.NumericV2,
                Required = objectInfo.Dosage.Required
            };
            Min = objectInfo.Dosage.Min;
            Max = objectInfo.Dosage.Max;
        }

        /// <summary>
        /// The base initialization runs first, and then the unit is assigned, replacing any unit
        /// the base set on Metadata.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The stored setting is cast to UnitSystem. For example, Us selects US liquid gallons
            // and Imperial selects imperial gallons.
            UnitSystem measure = (UnitSystem)mAppSettings.UserUnitSystem;
            switch (measure)
            {
                case UnitSystem.Us:
                    Metadata.Unit = new UsLiquidGallon();
                    break;
                case UnitSystem.Imperial:
                    Metadata.Unit = new ImperialGallon();
                    break;
                case UnitSystem.Metric:
                    Metadata.Unit = new Litre();
                    break;
                // Any value outside the three known systems falls back to litres, the same as
                // Metric.
                default:
                    Metadata.Unit = new Litre();
                    break;
            }
        }
    }
}
