/*
 * Exposes a fill level's Amount as a numeric property with one decimal place, taking its required
 * flag and its Min and Max bounds from SiloFillLevelObjectInfo. The unit label is chosen in
 * Initialize rather than in the constructor, so the user's unit system is read when the property
 * is initialized.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;
using MILEZO.Shared.Plugins.Main.Silo;
using System;

namespace MILEZO.MOB.Data.Silos.Activities.FillLevels.Property
{
    public class AmountProperty : BaseTypeNumericObjProperty<SiloFillLevel>
    {
        public static readonly string METADATA_ID = "amount";

        protected override decimal? InternalValue
        {
            get { return Obj.Amount; }
            set { Obj.Amount = value; }
        }

        /// <summary>
        /// Kept so that Initialize can read the user's unit system after construction.
        /// </summary>
        private ApplicationSettings mAppSettings;

        public AmountProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            var objInfo = new SiloFillLevelObjectInfo();

            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = Property.AmountProperty.METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.FillLevelPropertyName_Amount,
                Precision = 1,
                ValueType = DataType.NumericV2,
                Required = objInfo.Amount.Required
            };
            Min = objInfo.Amount.Min;
            Max = objInfo.Amount.Max;
        }

        public override void Initialize()
        {
            base.Initialize();

            // The stored setting is cast to UnitSystem. For example, Us or Imperial gives Pound,
            // while Metric or any value outside the listed cases gives Kilogram.
            var unitSystem = (UnitSystem) mAppSettings.UserUnitSystem;
            switch (unitSystem)
            {
                // Any unit system not listed below falls back to kilograms, the same as Metric.
                case UnitSystem.Metric:
                    Metadata.Unit = new Kilogram();
                    break;
                case UnitSystem.Us:
                case UnitSystem.Imperial:
                    Metadata.Unit = new Pound();
                    break;
                default:
                    Metadata.Unit = new Kilogram();
                    break;
            }
        }
    }
}
