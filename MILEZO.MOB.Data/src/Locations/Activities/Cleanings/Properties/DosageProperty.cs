using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.Cleanings.Properties
{
    /// <summary>
    /// <see cref="BaseTypeNumericObjProperty{TObj}"/>
    /// <para>
    /// This property indicates the dosage of the <c>LocationCleaning</c>.
    /// </para>
    /// <para>
    /// The dosage is measured in litres or gallons,
    /// depending on the unit system of the device.
    /// </para>
    /// </summary>
    public class DosageProperty : BaseTypeNumericObjProperty<LocationCleaning>
    {
        /// <summary>
        /// <see cref="BaseTypeNumericObjProperty{TObj}.InternalValue"/>
        /// </summary>
        protected override decimal? InternalValue
        {
            get => Obj.Dosage;
            set => Obj.Dosage = value;
        }

        /// <summary>
        /// Id identifying the metadata of this property.
        /// </summary>
        public static readonly string METADATA_ID = "dosage";

        /// <summary>
        /// The app settings object contain the unit system preference of the device.
        /// </summary>
        private ApplicationSettings mAppSettings;

        /// <summary>
        /// Constructor of <c>DosageProperty</c>.
        /// </summary>
        public DosageProperty(ApplicationSettings appSettings)
        {
            // The settings are kept so that the unit is read in Initialize rather than in the
            // constructor, picking up a changed unit system.
            mAppSettings = appSettings;

            LocationCleaningObjectInfo objectInfo = new LocationCleaningObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.CleaningPropertyName_Dosage,
                Precision = 2,
                ValueType = DataType.NumericV2,
                Required = objectInfo.Dosage.Required
            };

            // Min and max come from the shared object info and are applied to the number as
            // entered, whatever unit is shown.
            Min = objectInfo.Dosage.Min;
            Max = objectInfo.Dosage.Max;
        }

        /// <summary>
        /// <see cref="BaseTypeNumericObjProperty{TObj}.Initialize"/>
        /// </summary>
        public override void Initialize()
        {
            // The base initialisation runs first, so the unit set below is not overwritten by it.
            base.Initialize();

            // The setting is cast to the unit system enum; any value outside the three cases falls
            // back to litres.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Us:
                    {
                        // The US and imperial gallon are different units, so the two systems
                        // cannot share a case.
                        Metadata.Unit = new UsLiquidGallon();
                        break;
                    }
                case UnitSystem.Imperial:
                    {
                        Metadata.Unit = new ImperialGallon();
                        break;
                    }
                case UnitSystem.Metric:
                    {
                        Metadata.Unit = new Litre();
                        break;
                    }
                default:
                    {
                        Metadata.Unit = new Litre();
                        break;
                    }
            }
        }
    }
}
