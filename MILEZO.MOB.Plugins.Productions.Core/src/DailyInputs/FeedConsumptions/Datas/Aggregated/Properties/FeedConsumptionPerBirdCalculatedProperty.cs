/*
 * Presents the aggregated daily feed consumption as an editable amount per bird, translating
 * between the per-bird value shown and the total Sum kept in the model through TotalAnimal. Either
 * constructor runs Init to create the metadata and the default 0 to 10000 range, and the second
 * then overrides Required, Min and Max from the supplied numeric metadata. Initialize picks grams
 * or pounds by unit system and extends the symbol with a per-bird suffix.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Reference;
using MILEZO.Shared.Core.Units;
using System;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.FeedConsumptions.Datas.Aggregated.Properties
{
    public class FeedConsumptionPerBirdCalculatedProperty : BaseTypeNumericObjProperty<FeedConsumptionDailyAggrData>
    {
        #region IDs
        public static readonly string METADATA_ID = "feedconsumptionperbird";
        #endregion

        #region Variable
        private ApplicationSettings mAppSettings;
        #endregion

        #region Implementation
        protected override decimal? InternalValue
        {
            get
            {
                // Reads divide Sum by the bird count, so a Sum of 12000 over 100 birds gives 120;
                // with no Sum or no positive count the value is null.
                if ((Obj.ModelData.Model.Sum.HasValue) && (Obj.TotalAnimal > 0))
                    return Obj.ModelData.Model.Sum / Obj.TotalAnimal;
                else
                    return null;
            }
            set
            {
                // Writes multiply back, so 115 with 100 birds stores a Sum of 11500; a null value
                // or a count of 0 or less clears Sum.
                if ((value.HasValue) && (Obj.TotalAnimal > 0))
                    Obj.ModelData.Model.Sum = Convert.ToDecimal(value) * Obj.TotalAnimal;
                else
                    Obj.ModelData.Model.Sum = null;
            }
        }
        #endregion

        #region Constructors
        public FeedConsumptionPerBirdCalculatedProperty(ApplicationSettings appSettings)
        {
            Init(appSettings);
        }

        /// <summary>
        /// Init must run first because it replaces Metadata and resets the range that this overload
        /// then overwrites.
        /// </summary>
        public FeedConsumptionPerBirdCalculatedProperty(ApplicationSettings appSettings, NumericPropMetadata propMetaData)
        {
            Init(appSettings);

            this.Metadata.Required = propMetaData.Required;
            this.Min = propMetaData.Min;
            this.Max = propMetaData.Max;
        }
        #endregion

        #region Method
        public override void Initialize()
        {
            base.Initialize();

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

            // The unit was just built fresh above, so the suffix is appended once to its base
            // symbol on each Initialize call.
            Metadata.Unit.Symbol = Metadata.Unit.Symbol + "/" + Data.Resources.ProductionsPropertyStrings.DailyInput_PerBirdsUnit;
        }
        #endregion

        #region Private Method
        private void Init(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata()
            {
                Category = DataConstants.METADATA_INPUTCATEGORY,
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = string.Format(Data.Resources.ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, Data.Resources.ProductionsPropertyStrings.FeedConsumptionPropertyName_FeedConsumption),
                DisplayName = Data.Resources.ProductionsPropertyStrings.FeedConsumptionPropertyName_FeedConsumptionPerBird,
                ValueType = Data.Property.DataType.Numeric
            };

            //Metadata Setting
            Metadata.Required = false;
            var min = 0M;
            Min = min;
            Max = 10000M;
        }
        #endregion
    }
}
