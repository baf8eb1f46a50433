/*
 * Read-only enum property for why an order was rejected, backed by the nullable int
 * Order.RejectReason and typed as the RejectReason enum.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System.Collections.Generic;
using MILEZO.Shared.Plugins.FeedMgmt.Web.V1;

namespace MILEZO.MOB.Data.FeedOrders.Orders.OrderProperty
{
    public class RejectReasonProperty : BaseTypeEnumObjProperty<Order, RejectReason>
    {
        public static readonly string METADATA_ID = "rejectreason";

        public RejectReasonProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.FeedOrderPropertyName_RejectReason,
                ReadOnly = true,
                ValueType = DataType.Enum,
            };
            // Maps four RejectReason members to their display strings: supplier cancel, customer
            // cancel, not enough information and email not delivered. The keys are the enum values
            // cast to int, the same int form stored in Order.RejectReason, so the stored number
            // and these keys must come from the same enum.
            Enums = new Dictionary<int, string>()
            {
                { (int)RejectReason.SupplierCancel, SiloMngtPropertyStrings.FeedOrderPropertyDisplay_RejectReason_SupplierCancel },
                { (int)RejectReason.CustomerCancel, SiloMngtPropertyStrings.FeedOrderPropertyDisplay_RejectReason_CustomerCancel },
                { (int)RejectReason.NotEnoughInformation, SiloMngtPropertyStrings.FeedOrderPropertyDisplay_RejectReason_NotEnoughInformation },
                { (int)RejectReason.EmailNotDelivered, SiloMngtPropertyStrings.FeedOrderPropertyDisplay_RejectReason_EmailNotDelivered },
            };
        }
        
        protected override int? InternalValue
        {
            get
            {
                return Obj.RejectReason;
            }
            set
            {
                Obj.RejectReason = value;
            }
        }
    }
}
