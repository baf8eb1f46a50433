/*
 * Exposes a silo cleaning's Dosage as a two-decimal numeric property whose Required flag and range
 * come from SiloCleaningObjectInfo. Its unit is picked during Initialize from the user's unit
 * system in ApplicationSettings. The constructor only stores the settings, so the unit exists only
 * once Initialize has run.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;
using System;

namespace MILEZO.MOB.Data.Silos.Activities.Cleanings.Property
{
    public class DosageProperty : BaseTypeNumericObjProperty<SiloCleaning>
    {
        public static readonly string METADATA_ID = "dosage";

        /// <summary>
        /// Kept for Initialize, which reads UserUnitSystem.
        /// </summary>
        private ApplicationSettings mAppSettings;

        // Getter/Setter
        protected override decimal? InternalValue
        {
            get { return Obj.Dosage; }

            set { Obj.Dosage = value; }
        }

        public DosageProperty(ApplicationSettings appSettings) : base()
        {
            mAppSettings = appSettings;
            var silociObj = new MILEZO.Shared.Plugins.Main.Silo.SiloCleaningObjectInfo();
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.SiloMngtPropertyStrings.CleaningPropertyName_Dosage,
                Precision = 2,
                ValueType = DataType.NumericV2,
                Required = silociObj.Dosage.Required
            };

            this.Min = silociObj.Dosage.Min;
            this.Max = silociObj.Dosage.Max;
        }

        public override void Initialize()
        {
            // Runs first, so the unit assigned below is set after the base initialization.
            base.Initialize();

            // UserUnitSystem is cast to UnitSystem. Us gives US liquid gallons and Imperial gives
            // imperial gallons; Metric, or any other value such as an unlisted number, falls back
            // to litres.
            switch ((Shared.Core.Units.UnitSystem)mAppSettings.UserUnitSystem)
            {
                case Shared.Core.Units.UnitSystem.Us:
                    this.Metadata.Unit = new UsLiquidGallon();
                    break;
                case Shared.Core.Units.UnitSystem.Imperial:
                    this.Metadata.Unit = new ImperialGallon();
                    break;
                case Shared.Core.Units.UnitSystem.Metric:
                    this.Metadata.Unit = new Litre();
                    break;
                default:
                    this.Metadata.Unit = new Litre();
                    break;
            }
        }
    }
}
