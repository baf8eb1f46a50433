/*
 * Describes the grit feeding's per-bird amount as a numeric property bound to AmountPerBird. The
 * constructor sets the id, display name, required flag and Min/Max range from the passed metadata.
 * Initialize runs after base initialization: it picks the unit and decimal precision from the
 * user's unit system setting, then appends a per-bird suffix to the unit symbol.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Units;
using MILEZO.MOB.Data.Property.Common;
using MILEZO.MOB.Data.Settings;

namespace MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.GritFeedings.Properties
{
    public class AmountPerBirdProperty : BaseTypeNumericObjProperty<TurkeyBroilerGritFeeding>
    {
        public static readonly string METADATA_ID = "amountperbird";

        ApplicationSettings mAppSettings;

        protected override decimal? InternalValue
        {
            get
            {
                return Obj.AmountPerBird;
            }

            set
            {
                Obj.AmountPerBird = value;
            }
        }

        public AmountPerBirdProperty(ApplicationSettings appSettings, NumericPropMetadata propMeta)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = ProductionsPropertyStrings.GritFeedingPropertyName_AmountPerBird,
                ValueType = DataType.NumericV2,
                Required = propMeta.Required,
            };

            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        public override void Initialize()
        {
            base.Initialize();

            // The stored setting is cast to UnitSystem; any value outside the listed members falls
            // to the default branch and is treated as metric.
            var unitSystem = (UnitSystem)mAppSettings.UserUnitSystem;
            switch (unitSystem)
            {
                case UnitSystem.Metric:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 2;
                    break;

                case UnitSystem.Us:
                case UnitSystem.Imperial:
                    Metadata.Unit = new Pound();
                    Metadata.Precision = 3;
                    break;

                default:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 2;
                    break;
            }

            // Every branch above assigns a fresh unit, so calling Initialize again does not stack
            // the suffix: the symbol becomes unit symbol, slash, per-bird text, exactly once.
            Metadata.Unit.Symbol = $"{Metadata.Unit.Symbol}/{ProductionsPropertyStrings.GritFeedingPropertyName_PerBirdsUnit}";
        }
    }
}
