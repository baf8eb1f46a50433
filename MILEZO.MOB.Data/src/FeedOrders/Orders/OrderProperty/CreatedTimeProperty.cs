/*
 * Hidden, read-only date-time property for an order's creation time, kept as nullable ticks in
 * Order.CreatedTime. The FarmTimeZoneHelper is handed to the base class, which receives it for
 * converting these ticks into date-times.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.FeedOrders.Orders.OrderProperty
{
    public class CreatedTimeProperty : BaseTypeDateTimeObjProperty<Order>
    {
        public static readonly string METADATA_ID = "createdtime";

        public CreatedTimeProperty(FarmTimeZoneHelper farmTimeZoneHelper) : base(farmTimeZoneHelper)
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Created,
                ValueType = DataType.DateTime,
                ReadOnly = true,
                Visible = false
            };
        }

        protected override long? InternalTicksValue
        {
            get
            {
                return Obj.CreatedTime;
            }
            set
            {
                Obj.CreatedTime = value;
            }
        }
    }
}
