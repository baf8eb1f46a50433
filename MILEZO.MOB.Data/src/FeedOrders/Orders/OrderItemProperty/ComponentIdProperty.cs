/*
 * Required component selector for an order item, stored in OrderItem.ComponentId. It keeps the
 * metadata from BaseComponentProperty and changes only its id, name and required flag.
 */
using MILEZO.MOB.Data.Masterdata.Components;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;

namespace MILEZO.MOB.Data.FeedOrders.Orders.OrderItemProperty
{
    public class ComponentIdProperty : BaseComponentProperty<OrderItem>
    {
        public static readonly string METADATA_ID = "componentid";

        public ComponentIdProperty(ITypeObjectPropModelManager<Component> manager, Order orderObj) : base(manager)
        {
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = true;
            // Passes a supplier id as the "filterbyfeedsupplier" extra. FMSupplierId is used when
            // it is non-null and differs from the Guid.Empty string; otherwise FeedSupplierId is
            // passed, even if it is null. orderObj must not be null.
            if (orderObj.FMSupplierId != null && orderObj.FMSupplierId != Guid.Empty.ToString())
                Extras.Add("filterbyfeedsupplier", orderObj.FMSupplierId);
            else Extras.Add("filterbyfeedsupplier", orderObj.FeedSupplierId);
        }

        protected override string InternalValue
        {
            get
            {
                return Obj.ComponentId;
            }
            set
            {
                Obj.ComponentId = value;
            }
        }
    }
}
