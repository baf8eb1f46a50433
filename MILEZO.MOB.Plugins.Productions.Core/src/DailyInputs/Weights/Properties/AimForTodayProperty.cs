/*
 * Exposes a weight entry's daily goal as a read-only numeric summary property. The non-generic
 * static class holds the metadata id, so callers can use it without a type argument. The generic
 * class reads and writes WeightData.AimForToday and chooses its display unit from the user's unit
 * system when it is initialized.
 */
using System;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Units;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Properties
{
    public static class AimForTodayProperty
    {
        public static readonly string METADATA_ID = "aimfortoday";
    }

    public class AimForTodayProperty<TObj> : BaseTypeNumericObjProperty<WeightData<TObj>> where TObj: class, IWeight
    {
        private ApplicationSettings mAppSettings;

        /// <summary>
        /// Reads and writes go straight to the shared WeightData, so the value set by the detail
        /// controllers is the value shown.
        /// </summary>
        protected override decimal? InternalValue { get => this.Obj.AimForToday; set => this.Obj.AimForToday = value; }

        public AimForTodayProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            Metadata = new ObjMetadata
            {
                Category = "summary",
                Id = AimForTodayProperty.METADATA_ID,
                Name = AimForTodayProperty.METADATA_ID,
                DisplayCategory = MILEZO.MOB.Data.Resources.ProductionsPropertyStrings.DailyInputPropertyCategory_Summary,
                DisplayName = MILEZO.MOB.Data.Resources.ProductionsPropertyStrings.DailyInputPropertyName_AimForToday,
                ValueType = DataType.Numeric,
                ReadOnly = true
            };
        }

        public override void Initialize()
        {
            base.Initialize();
           
            // Metric and any unlisted system show grams with no decimals; Imperial and Us show
            // pounds to three decimals.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Metric:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
                case UnitSystem.Imperial:
                case UnitSystem.Us:
                    Metadata.Unit = new Pound();
                    Metadata.Precision = 3;
                    break;
                default:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
            }
        }
    }
}
