/*
 * Required numeric amount of an order item, stored in OrderItem.Quantity with precision 2 and
 * bounded from 0 to 9999999. Initialize picks the display unit from the user's unit system.
 * GetConvertedNumericDisplayValueWithUnit formats a value with that unit. OrderAmountLimitProperty
 * creates one of these only to format its limits.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Property.Helper;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Units;

namespace MILEZO.MOB.Data.FeedOrders.Orders.OrderItemProperty
{
    public class AmountProperty : BaseTypeNumericObjProperty<OrderItem>
    {
        public static readonly string METADATA_ID = "amount";
        /// <summary>
        /// Kept from the constructor so Initialize can read the user's unit system later.
        /// </summary>
        private ApplicationSettings mAppSettings;

        public AmountProperty(ApplicationSettings appSettings)
        {
            mAppSettings = appSettings;
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.FeedOrderPropertyName_Amount,
                Precision = 2,
                ValueType = DataType.NumericV2,
                Required = true
            };

            int MaxValue = 9999999;

            this.Min = 0;
            this.Max = MaxValue;
        }

        /// <summary>
        /// Must run before formatting, because Metadata.Unit is only assigned here; without it, no
        /// unit symbol is added. Metric and any unrecognised unit system value map to Kilogram, and
        /// Imperial and US map to Pound.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            var userUnitSystem = (UnitSystem)mAppSettings.UserUnitSystem;
            switch (userUnitSystem)
            {
                case UnitSystem.Metric:
                    Metadata.Unit = new Kilogram();
                    break;
                case UnitSystem.Imperial:
                case UnitSystem.Us:
                    Metadata.Unit = new Pound();
                    break;
                default:
                    Metadata.Unit = new Kilogram();
                    break;
            }
        }

        /// <summary>
        /// Converts the value through the base GetConvertedValue, then formats the number at the
        /// metadata precision. The unit symbol is placed before the number with one space when the
        /// unit's Direction is Left, and after it otherwise. No symbol is added when the unit is
        /// null or its symbol is empty.
        /// </summary>
        public string GetConvertedNumericDisplayValueWithUnit(decimal value)
        {
            var convertedValue = GetConvertedValue(value);
            string str = DisplayDataHelper.GetNumberDisplayValue(convertedValue.Value, Metadata.Precision);

            if (Metadata.Unit != null && !string.IsNullOrEmpty(Metadata.Unit.Symbol))
            {
                if (Metadata.Unit.Direction == UnitDirection.Left)
                {
                    str = $"{Metadata.Unit.Symbol} {str}";
                }
                else
                {
                    str = $"{str} {Metadata.Unit.Symbol}";
                }
            }
            return str;
        }

        protected override decimal? InternalValue
        {
            get
            {
                return Obj.Quantity;
            }
            set
            {
                Obj.Quantity = value;
            }
        }
    }
}
