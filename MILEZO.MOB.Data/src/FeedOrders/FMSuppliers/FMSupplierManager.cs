/*
 * Registers supplier records with the sync and database services under resource type
 * "feedmanagement/suppliers" and the "MainCore" plugin types. GetPropertyList builds new Id, Name
 * and Address property instances on every call, so two callers never share property objects.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Sync;
using MOB.Common.DB;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.FeedOrders.FMSuppliers
{
    public class FMSupplierManager : BaseModelManager<FMSupplier>
    {
        public FMSupplierManager(ISyncService dataSyncService, IDatabaseService dbService) : base(dataSyncService, dbService)
        {
            PluginType = "MainCore";
            UiPluginType = "MainCore";
            ResourceType = "feedmanagement/suppliers";
        }

        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>()
            {
                new Property.IdProperty(),
                new Property.NameProperty(),
                new Property.AddressProperty()
            };
        }
    }
}
