/*
 * Exposes a weight record's WeightPerAnimal as a numeric property whose unit follows the user's
 * unit system. The constructors store the application settings and build metadata without a unit
 * in Init, optionally copying Required, Min and Max. Unit and precision are filled in only by
 * Initialize, so the unit stays unset until Initialize has run.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights.Properties
{
    public static class WeightProperty
    {
        #region Constants

        public static readonly string METADATA_ID = "weight";

        #endregion
    }
    public class WeightProperty<TObj>: BaseTypeNumericObjProperty<TObj> where TObj: class, IWeight
    {
        /// <summary>
        /// Read in Initialize to choose the unit; set by Init in both constructors.
        /// </summary>
        private ApplicationSettings mAppSettings;

        #region Properties

        protected override decimal? InternalValue
        {
            get { return Obj.WeightPerAnimal; }
            set { Obj.WeightPerAnimal = value; }
        }

        #endregion

        #region Constructors

        public WeightProperty(ApplicationSettings appSettings)
        {
            Init(appSettings);
        }

        public WeightProperty(ApplicationSettings appSettings, NumericPropMetadata propMeta)
        {
            Init(appSettings);
            Metadata.Required = propMeta.Required;
            Min = propMeta.Min;
            Max = propMeta.Max;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Unit systems 1 and 2 give pounds to three decimals. Zero and any other value fall
            // back to grams with no decimals.
            switch (mAppSettings.UserUnitSystem)
            {
                case 1:
                case 2:
                    Metadata.Unit = new Pound();
                    Metadata.Precision = 3;
                    break;
                case 0:
                default:
                    Metadata.Unit = new Gram();
                    Metadata.Precision = 0;
                    break;
            }
            // Turns the symbol into a per-bird rate: a symbol S becomes S/ followed by the
            // per-birds text. A new unit object is created first on each call, so the suffix is
            // added to that object's symbol.
            Metadata.Unit.Symbol = $"{Metadata.Unit.Symbol}/{ProductionsPropertyStrings.DailyInput_WeightPropertyCategory_PerBirdsUnit}";
        }

        private void Init(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            Metadata = new ObjMetadata()
            {
                Category = "dailyinput",
                Id = WeightProperty.METADATA_ID,
                Name = WeightProperty.METADATA_ID,
                DisplayCategory = string.Format(ProductionsPropertyStrings.DailyInputPropertyCategory_DailyInput, ProductionsPropertyStrings.WeightPropertyName_Weight),
                DisplayName = ProductionsPropertyStrings.WeightPropertyName_Weight,
                ValueType = DataType.NumericV2
            };
        }
        #endregion
    }
}
