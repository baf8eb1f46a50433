/*
 * Edits the dosage of a drinking-system cleaning record as a decimal with two decimal places. The
 * value is bounded by the minimum and maximum from LocationCleaningDrkSysObjectInfo. The unit is
 * not set in the constructor: Initialize picks it from the user's unit system in
 * ApplicationSettings, so Initialize must run before Metadata.Unit is read.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Main.Location;

namespace MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems.Properties
{
    public class DosageProperty : BaseTypeNumericObjProperty<LocationCleaningDrinkingSystem>
    {
        private readonly ApplicationSettings mAppSettings;
        public static readonly string METADATA_ID = @"dosage";

        protected override decimal? InternalValue { get => Obj.Dosage; set => Obj.Dosage = value; }

        public DosageProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            var info = new LocationCleaningDrkSysObjectInfo();
            Metadata = new ObjMetadata
                       {
                           Id          = METADATA_ID,
                           Name        = METADATA_ID,
                           DisplayName = MainPropertyStrings.CleaningDrinkingSystemPropertyName_Dosage,
                           Precision   = 2,
                           ValueType   = DataType.NumericV2,
                           Required    = info.Dosage.Required
                       };
            Min = info.Dosage.Min;
            Max = info.Dosage.Max;
        }

        public override void Initialize()
        {
            base.Initialize();
            // UserUnitSystem is cast to UnitSystem. Us gives US liquid gallons and Imperial gives
            // imperial gallons. Metric, or any value outside those cases, falls back to litres.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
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
                default:
                    Metadata.Unit = new Litre();
                    break;
            }
        }
    }
}
