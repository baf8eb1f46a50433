/*
 * Read-only string property showing Order.OrderReference under id "orderreference". It sets no
 * Max, unlike the order number property, and reads and writes pass straight through to the wrapped
 * order.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.FeedOrders.Orders.OrderProperty
{
    public class OrderReferenceProperty : BaseTypeStringObjProperty<Order>
    {
        public static readonly string METADATA_ID = "orderreference";

        public OrderReferenceProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.FeedOrderPropertyName_OrderReference,
                ReadOnly = true,
                ValueType = DataType.String
            };
        }

        protected override string InternalValue
        {
            get
            {
                return Obj.OrderReference;
            }
            set
            {
                Obj.OrderReference = value;
            }
        }
    }
}
