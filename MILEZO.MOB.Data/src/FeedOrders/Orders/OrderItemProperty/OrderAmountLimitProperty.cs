/*
 * Label-only property whose display name shows the allowed order amount range: the limit label,
 * then min and max each formatted with the user's unit. A temporary AmountProperty is initialised
 * first so its unit is set before formatting. The property carries no value: reads return null and
 * writes are dropped.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Settings;

namespace MILEZO.MOB.Data.FeedOrders.Orders.OrderItemProperty
{
    public class OrderAmountLimitProperty : BaseTypeStringObjProperty<OrderItem>
    {
        public static readonly string METADATA_ID = "orderamountlimit";

        public OrderAmountLimitProperty(decimal minAmount, decimal maxAmount,
            ApplicationSettings appSettings)
        {
            AmountProperty amountProperty = new AmountProperty(appSettings);
            amountProperty.Initialize();

            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = $"{SiloMngtPropertyStrings.FeedOrderPropertyName_OrderAmountLimit} {amountProperty.GetConvertedNumericDisplayValueWithUnit(minAmount)} - {amountProperty.GetConvertedNumericDisplayValueWithUnit(maxAmount)}",
                ValueType = DataType.Custom
            };
        }

        protected override string InternalValue
        {
            get
            {
                return null;
            }
            set
            {
                
            }
        }
    }
}
