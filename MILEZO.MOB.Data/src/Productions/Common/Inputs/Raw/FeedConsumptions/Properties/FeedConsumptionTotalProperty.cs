/*
 * Exposes a feed consumption record's total as a numeric property measured in a weight unit chosen
 * from the user's unit system. The single constructor stores the settings and builds metadata with
 * Required, two decimals and the Min and Max bounds. Initialize later reads the settings and sets
 * the unit, keeping two decimals in every branch. Its Id and Name are the literal
 * FeedConsumptionTotal rather than a METADATA_ID constant.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions.Properties
{
    public class FeedConsumptionTotalProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IFeedConsumption
    {
        private ApplicationSettings mAppSettings;

        protected override decimal? InternalValue
        {
            get { return Obj.TotalFeedConsumption; }
            set
            {
                // A non-null value goes through Convert.ToDecimal, which returns the same number,
                // so 12.50 stays 12.50. Null clears the stored total.
                if (value != null)
                    Obj.TotalFeedConsumption = Convert.ToDecimal(value);
                else
                    Obj.TotalFeedConsumption = null;
            }
        }

        public FeedConsumptionTotalProperty(
             ApplicationSettings  appSettings
            ,NumericPropMetadata  propMeta
            ) : base()
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata()
            {
                Category = "dailyinput",
                Id = "FeedConsumptionTotal",
                Name = "FeedConsumptionTotal",
                DisplayCategory = String.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.FeedConsumptionPropertyName_FeedConsumption),
                DisplayName = ProductionsPropertyStrings.FeedConsumptionPropertyName_FeedConsumptionTotal,
                ValueType = DataType.NumericV2,
                Precision = 2,
                Required = propMeta.Required,
            };

            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        public override void Initialize()
        {
            base.Initialize();

            // Us maps to short tons, Imperial to long tons, and Metric or any other value to
            // kilograms. The settings are read here rather than in the constructor, so the current
            // unit system is used.
            switch ((UnitSystem)mAppSettings.UserUnitSystem)
            {
                case UnitSystem.Us:
                    Metadata.Unit = new ShortTon();
                    Metadata.Precision = 2;
                    break;
                case UnitSystem.Imperial:
                    Metadata.Unit = new LongTon();
                    Metadata.Precision = 2;
                    break;
                case UnitSystem.Metric:
                    Metadata.Unit = new Kilogram();
                    Metadata.Precision = 2;
                    break;
                default:
                    Metadata.Unit = new Kilogram();
                    Metadata.Precision = 2;
                    break;
            }
        }
    }
}
