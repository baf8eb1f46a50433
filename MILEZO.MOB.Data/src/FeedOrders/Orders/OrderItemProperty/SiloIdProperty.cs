/*
 * Required silo selector for an order item, stored in OrderItem.SiloId. Unlike properties that
 * build new ObjMetadata, it keeps the metadata from BaseSiloProperty and changes only the id, name
 * and required flag.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Silos;

namespace MILEZO.MOB.Data.FeedOrders.Orders.OrderItemProperty
{
    public class SiloIdProperty : BaseSiloProperty<OrderItem>
    {
        public static readonly string METADATA_ID = "siloid";

        public SiloIdProperty(ITypeObjectPropModelManager<Silos.Silo> manager) : base(manager)
        {
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Required = true;
        }

        protected override string InternalValue
        {
            get
            {
                return Obj.SiloId;
            }
            set
            {
                Obj.SiloId = value;
            }
        }
    }
}
