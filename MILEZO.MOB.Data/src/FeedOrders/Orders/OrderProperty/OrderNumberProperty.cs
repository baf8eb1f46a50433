/*
 * Read-only string property showing Order.OrderNumber under id "ordernumber".
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.FeedOrders.Orders.OrderProperty
{
    public class OrderNumberProperty : BaseTypeStringObjProperty<Order>
    {
        public static readonly string METADATA_ID = "ordernumber";

        public OrderNumberProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.FeedOrderPropertyName_OrderNumber,
                ReadOnly = true,
                ValueType = DataType.String
            };
            // Sets a Max of 50 on the base string property; the order reference property sets no
            // such limit.
            this.Max = 50;
        }

        protected override string InternalValue
        {
            get
            {
                return Obj.OrderNumber;
            }
            set
            {
                Obj.OrderNumber = value;
            }
        }
    }
}
