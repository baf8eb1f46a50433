/*
 * Exposes a feed-consumption record's total feed as a per-animal numeric property. Reading divides
 * TotalFeedConsumption by TotalAnimal, and writing multiplies back, so only the total is stored.
 * Init sets the metadata, marked not required with bounds 0 to 9999, and the second constructor
 * replaces those with the supplied metadata. Initialize chooses the unit from the user's unit
 * system and appends a per-bird suffix to its symbol.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Units;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.FeedConsumptions;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Properties
{
    public static class FeedConsumptionPerBirdCalculatedProperty
    {
        public static readonly string METADATA_ID = "feedconsumptionperbirdcalculated";
    }

    public class FeedConsumptionPerBirdCalculatedProperty<TObj> : BaseTypeNumericObjProperty<FeedConsumptionData<TObj>>
        where TObj : IFeedConsumption
    {
        private ApplicationSettings mAppSettings;

        /// <summary>
        /// Returns null when there is no total or when the animal count is zero or negative. For
        /// example, a total of 5000 over 250 animals gives 20.
        /// </summary>
        protected override decimal? InternalValue
        {
            get
            {
                if (this.Obj.ModelData.Model.TotalFeedConsumption == null || this.Obj.TotalAnimal <= 0)
                    return null;
                
                return this.Obj.ModelData.Model.TotalFeedConsumption / this.Obj.TotalAnimal;
            }
            set
            {
                // For example, 20 per bird with 250 animals stores a total of 5000. A null value,
                // or no positive animal count, clears the total instead.
                if (value != null && this.Obj.TotalAnimal > 0)
                {
                    this.Obj.ModelData.Model.TotalFeedConsumption = Convert.ToDecimal(value) * this.Obj.TotalAnimal;
                }
                else
                {
                    this.Obj.ModelData.Model.TotalFeedConsumption = null;
                }
            }
        }

        public FeedConsumptionPerBirdCalculatedProperty(ApplicationSettings appSettings)
        {
            Init(appSettings);
        }

        /// <summary>
        /// Init must run first, because it creates Metadata and sets the defaults that the
        /// following lines override.
        /// </summary>
        public FeedConsumptionPerBirdCalculatedProperty(ApplicationSettings appSettings, NumericPropMetadata propMetaData)
        {
            Init(appSettings);

            Metadata.Required = propMetaData.Required;
            Min = propMetaData.Min;
            Max = propMetaData.Max;
        }

        public override void Initialize()
        {
            base.Initialize();

            var units = mAppSettings.UserUnitSystem;

            switch (units)
            {
                case (int)UnitSystem.Metric:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
                case (int)UnitSystem.Us:
                case (int)UnitSystem.Imperial:
                    Metadata.Unit = new Pound();
                    Metadata.Precision = 3;
                    break;
                default:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
            }

            // Each call assigns a new unit instance before this line runs, so the per-bird suffix
            // is not appended twice.
            Metadata.Unit.Symbol = string.Format("{0}/{1}", Metadata.Unit.Symbol, ProductionsPropertyStrings.DailyInput_PerBirdsUnit);
        }

        private void Init(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata()
            {
                Category = "dailyinput",
                Id = FeedConsumptionPerBirdCalculatedProperty.METADATA_ID,
                Name = FeedConsumptionPerBirdCalculatedProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput,
                    ProductionsPropertyStrings.FeedConsumptionPropertyName_FeedConsumption),
                DisplayName = ProductionsPropertyStrings.FeedConsumptionPropertyName_FeedConsumptionPerBird,
                ValueType = DataType.Numeric
            };

            Metadata.Required = false;

            Min = 0;
            Max = 9999;
        }
    }
}
