/*
 * Order status enum property backed by the nullable int Order.Status. Unlike RejectReasonProperty,
 * it leaves ReadOnly unset in its metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System.Collections.Generic;
using MILEZO.Shared.Plugins.FeedMgmt.Web.V1;

namespace MILEZO.MOB.Data.FeedOrders.Orders.OrderProperty
{
    public class StatusProperty : BaseTypeEnumObjProperty<Order, OrderStatus>
    {
        public static readonly string METADATA_ID = "status";

        public StatusProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.FeedOrderPropertyName_Status,
                ValueType = DataType.Enum,
            };
            // Maps seven OrderStatus members to display strings, in the order Suggested, Ordering,
            // Ordered, Confirmed, Loaded, Delivered, Rejected. The keys are the enum values cast
            // to int, the same form stored in Order.Status. Adding a status to the enum needs a
            // matching entry here so the new value has a display string.
            Enums = new Dictionary<int, string>()
            {
                { (int)OrderStatus.Suggested, SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Suggested },
                { (int)OrderStatus.Ordering, SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Ordering },
                { (int)OrderStatus.Ordered, SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Ordered },
                { (int)OrderStatus.Confirmed, SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Confirmed },
                { (int)OrderStatus.Loaded, SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Loaded },
                { (int)OrderStatus.Delivered, SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Delivered },
                { (int)OrderStatus.Rejected, SiloMngtPropertyStrings.FeedOrderPropertyDisplay_Status_Rejected },
            };
        }

        protected override int? InternalValue
        {
            get
            {
                return Obj.Status;
            }
            set
            {
                Obj.Status = value;
            }
        }
    }
}
