/*
 * Numeric property for the pest control dosage with two decimal places, bounded by the minimum and
 * maximum in the object info. Its unit is chosen in Initialize from the user's unit system, not in
 * the constructor.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.PestControls.Properties
{
    public class DosageProperty : BaseTypeNumericObjProperty<LocationPestControl>
    {
        public static readonly string METADATA_ID = "dosage";

        /// <summary>
        /// Kept from the constructor only so that Initialize can read the user's unit system later.
        /// </summary>
        private ApplicationSettings mAppSettings;

        protected override decimal? InternalValue
        {
            get => Obj.Dosage;
            set => Obj.Dosage = value;
        }

        public DosageProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            var info = new LocationPestControlObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.PestControlPropertyName_Dosage,
                Precision = 2,
                ValueType = DataType.NumericV2,
                Required = info.Dosage.Required,
            };
            Min = info.Dosage.Min;
            Max = info.Dosage.Max;
        }

        public override void Initialize()
        {
            // The base runs first and the unit is assigned after it, so whatever base
            // initialisation leaves in Metadata.Unit is replaced.
            base.Initialize();
            switch (mAppSettings.UserUnitSystem)
            {
                case (int)UnitSystem.Us:
                    Metadata.Unit = new UsLiquidGallon();
                    break;
                case (int)UnitSystem.Imperial:
                    Metadata.Unit = new ImperialGallon();
                    break;
                case (int)UnitSystem.Metric:
                    Metadata.Unit = new Litre();
                    break;
                // Any value that matches none of the three systems, such as an unknown integer,
                // falls back to litres, the same as Metric.
                default:
                    Metadata.Unit = new Litre();
                    break;
            }
        }
    }
}
