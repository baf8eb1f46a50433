/*
 * Drives the first step of a feed order, where the supplier and the delivery date are chosen.
 * GetOrderData either seeds a new FeedOrderObjectData with defaults or keeps the one passed in.
 * Both GetOrderData and RestoreInstanceState attach the two order properties from
 * GetOrderPropertiesWithData. HandleOnPropertyChanged empties the item list whenever the supplier
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.FeedOrders.Orders;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Plugins.SiloMngt.Core.Resources;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using OrderProperty = MILEZO.MOB.Data.FeedOrders.Orders.OrderProperty;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.FeedOrders
{
    public class NewOrderController : CoreController
    {
        private readonly IDatabaseService mDbService;

        private readonly FeedSupplierManager mFeedSupplierManager;

        private readonly FarmTimeZoneHelper mFarmTimeZoneHelper;

        private readonly ApplicationSettings mAppSettings;

        private readonly FarmManager mFarmManager;

        public string Title => SiloMngtStrings.FeedOrder_Title;

        public bool HasWritePermission => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO);

        public NewOrderController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, OrderApiManager orderApiManager, FeedSupplierManager feedSupplierManager, FarmTimeZoneHelper farmTimeZoneHelper, ApplicationSettings appSettings, FarmManager farmManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mFeedSupplierManager = feedSupplierManager;
            mFarmTimeZoneHelper = farmTimeZoneHelper;
            mAppSettings = appSettings;
            mFarmManager = farmManager;
        }

        /// <summary>
        /// Passing null starts a new order; passing data only rebuilds its properties. The readable
        /// unit of work is opened in both cases and disposed when the task body returns.
        /// </summary>
        public Task<MilezoEventArgs<FeedOrderObjectData>> GetOrderData(FeedOrderObjectData data = null)
        {
            return PerformTask("NewOrderController.GetOrderData", delegate
            {
                using (DatabaseUnitOfWork unit = mDbService.CreateReadable())
                {
                    if (data == null)
                    {
                        data = new FeedOrderObjectData();
                        // The delivery window starts as a single instant: both ends get the
                        // current UTC time in ticks.
                        data.OrderObj.RequiredDeliveryFrom = DateTime.UtcNow.Ticks;
                        data.OrderObj.RequiredDeliveryTo = data.OrderObj.RequiredDeliveryFrom;
                        data.OrderObj.FarmId = mAppSettings.SelectedFarm;
                        data.OrderObj.SameAsDeliveryAddress = false;
                        // A supplier whose EnableFeedOrder is null counts as disabled. A supplier
                        // is preselected, with its email copied onto the order, only when exactly
                        // one enabled supplier remains; with zero or several, no supplier is set.
                        List<FeedSupplier> fsL = mFeedSupplierManager.GetDataQueryBySelectedFarm(unit).ToList()
                            .FindAll((FeedSupplier d) => d.EnableFeedOrder ?? false);
                        if (fsL.Count() == 1)
                        {
                            FeedSupplier fs = fsL.First();
                            data.OrderObj.FeedSupplierId = fs.Id;
                            data.OrderObj.Email = fs.Email;
                        }
                    }
                    data.PropertyList = GetOrderPropertiesWithData(data.OrderObj);
                    return PackageTaskResult(data);
                }
            });
        }

        public string SaveInstanceState(FeedOrderObjectData data)
        {
            return ObjectToJsonExtensions.Serialize(data);
        }

        public FeedOrderObjectData RestoreInstanceState(string value)
        {
            FeedOrderObjectData instanceStateObj = ObjectToJsonExtensions.Deserialize<FeedOrderObjectData>(value);
            instanceStateObj.PropertyList = GetOrderPropertiesWithData(instanceStateObj.OrderObj);
            return instanceStateObj;
        }

        /// <summary>
        /// The changed id is always returned. A supplier change also empties OrderItemObjs in
        /// place, so items picked under the previous supplier do not carry over.
        /// </summary>
        public List<string> HandleOnPropertyChanged(string propertyMetaId, FeedOrderObjectData data)
        {
            List<string> propertyIdsChanged = new List<string>();
            propertyIdsChanged.Add(propertyMetaId);
            if (propertyMetaId == OrderProperty.FeedSupplierIdProperty.METADATA_ID)
            {
                data.OrderItemObjs.Clear();
            }
            return propertyIdsChanged;
        }

        private List<IObjProperty> GetOrderPropertiesWithData(Order obj)
        {
            List<BaseObjProperty<Order>> propertyList = new List<BaseObjProperty<Order>>
            {
                new OrderProperty.FeedSupplierIdProperty(mFeedSupplierManager),
                new OrderProperty.RequiredDeliveryFromProperty(mFarmTimeZoneHelper)
            };
            // Obj is assigned before Initialize for each property.
            foreach (BaseObjProperty<Order> property in propertyList)
            {
                property.Obj = obj;
                property.Initialize();
            }
            // Without WRITE_SILO permission every property becomes read-only; with it, each keeps
            // its own ReadOnly value. Example: ReadOnly false and no permission gives true. Select
            // changes the same objects, so the returned list holds the instances initialized
            // above.
            propertyList = propertyList.Select(delegate (BaseObjProperty<Order> p)
            {
                p.Metadata.ReadOnly = p.Metadata.ReadOnly || !HasWritePermission;
                return p;
            }).ToList();
            return propertyList.Cast<IObjProperty>().ToList();
        }
    }
}
