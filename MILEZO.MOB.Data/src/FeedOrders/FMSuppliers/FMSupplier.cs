/*
 * Supplier record: a name and an address on top of BaseModel.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.FeedOrders.FMSuppliers
{
    public class FMSupplier : BaseModel
    {
        public string Name { get; set; }
        public string Address { get; set; }
    }
}
