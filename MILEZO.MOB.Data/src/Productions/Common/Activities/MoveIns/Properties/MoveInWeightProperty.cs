/*
 * Exposes a move-in's per-bird weight as a numeric property in the delivery category, bounded by
 * the numeric metadata, and chooses the display unit and precision from the user's unit system
 * when Initialize runs after construction.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.Productions.Common.Activities.MoveIns.Properties
{
    public static class MoveInWeightProperty
    {
        public static readonly string METADATA_ID = "moveinweightperbird";
    }

    public class MoveInWeightProperty<TObj> : BaseTypeNumericObjProperty<TObj>
      where TObj : class, IMoveIn
    {
        /// <summary>
        /// Supplies the metadata id and name; inside this generic class the name resolves to this
        /// constant, whose text matches the static class's value.
        /// </summary>
        public const string METADATA_ID = "moveinweightperbird";
        /// <summary>
        /// Kept from the constructor so Initialize can read the user's unit system later.
        /// </summary>
        private ApplicationSettings mAppSettings;

        protected override decimal? InternalValue
        {
            get
            {
                return Obj.MoveInWeight;
            }
            set
            {
                Obj.MoveInWeight = value;
            }
        }

        public MoveInWeightProperty(ApplicationSettings appSettings, NumericPropMetadata propMeta)
        {
            mAppSettings = appSettings;

            Metadata = new ObjMetadata
            {
                Category = "delivery",
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayCategory = ProductionsPropertyStrings.MoveInPropertyCategory_Delivery,
                DisplayName = ProductionsPropertyStrings.MoveInPropertyName_MoveInWeightPerBird,
                ValueType = DataType.NumericV2,
                Required = propMeta.Required
            };

            Min = new decimal?(propMeta.Min);
            Max = new decimal?(propMeta.Max);
        }

        public override void Initialize()
        {
            base.Initialize();

            // Metric and any unlisted value use grams with no decimals, while US and Imperial use
            // pounds with three, so a weight shows as 1250 in grams but 2.756 in pounds.
            var unitSystem = (UnitSystem)mAppSettings.UserUnitSystem;

            switch (unitSystem)
            {
                case UnitSystem.Metric:
                    {
                        Metadata.Unit = new Gram();
                        Metadata.Precision = 0;
                    }
                    break;
                case UnitSystem.Us:
                case UnitSystem.Imperial:
                    {
                        Metadata.Unit = new Pound();
                        Metadata.Precision = 3;
                    }
                    break;
                default:
                    {
                        Metadata.Unit = new Gram();
                        Metadata.Precision = 0;
                    }
                    break;
            }

            // Appends a slash and the localized per-bird text to the symbol of the unit just
            // created; since a new Gram or Pound is assigned on each call, repeating Initialize
            // does not stack suffixes.
            Metadata.Unit.Symbol = string.Format("{0}/{1}", Metadata.Unit.Symbol, ProductionsPropertyStrings.MoveInPropertyName_PerBirdsUnit);
        }
    }
}
