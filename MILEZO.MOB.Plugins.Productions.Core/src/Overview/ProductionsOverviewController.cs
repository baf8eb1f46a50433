/*
 * Serves the productions overview. It lists the selected farm's locations that hold a supported
 * production (chicken broiler, ducks, turkey or layer commercial). For a given production it
 * fetches overview data, day cards and menu groups through a type-specific IProductionController
 * taken from the SimpleInjector container. Loading calls go through PerformTask on the
 * medium-priority scheduler, and each opens its own readable database unit of work that is
 * disposed once the work ends. Day-card tasks are named by location id and batch day, and
 * CancelGetOverviewDayData cancels by rebuilding that same name. Unsupported production types give
 * a null-object error task, a null model or a null menu list.
 */
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Productions.Core.Overview.Broiler;
using MILEZO.MOB.Plugins.Productions.Core.Overview.DuckBroiler;
using MILEZO.MOB.Plugins.Productions.Core.Overview.Turkey;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;
using SimpleInjector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MILEZO.MOB.Plugins.Productions.Core.Overview
{
    public class ProductionsOverviewController : CoreController
    {
        private Container mContainer;
        private IDatabaseService mDbService;
        private LocationManager mLocationManager;
        private ProductionsHelper mProductionHelper;

        public string Title => ProductionsStrings.LeftMenu_ProductionsOverview;

        public ProductionsOverviewController(global::MOB.Common.TaskAction.ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, Container container, LocationManager locationManager, ProductionsHelper productionHelper) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mContainer = container;
            mLocationManager = locationManager;
            mProductionHelper = productionHelper;
        }

        /// <summary>
        /// Locations are ordered by Priority. Those whose production type is unsupported are
        /// skipped, so the list can be shorter than the farm's location count or empty.
        /// </summary>
        public Task<MilezoEventArgs<List<ProductionsOverviewLocationModel>>> GetLocationsData()
        {
            return PerformTask("ProductionsOverviewController.GetLocations", (ct) =>
            {
                var models = new List<ProductionsOverviewLocationModel>();
                using (var readableDb = mDbService.CreateReadable())
                {
                    var locations = mLocationManager.GetDataQueryBySelectedFarm(readableDb).OrderBy(x => x.Priority).ToList();
                    foreach (var location in locations)
                    {
                        var model = CreateOverviewLocationModel(readableDb, location);
                        if (model != null)
                        {
                            models.Add(model);
                        }
                    }
                }

                return PackageTaskResult(models);
            });
        }

        /// <summary>
        /// An unknown location id, or a location whose production is unsupported, gives a result
        /// that carries a null model.
        /// </summary>
        public Task<MilezoEventArgs<ProductionsOverviewLocationModel>> GetLocationData(string locationId)
        {
            return PerformTask("ProductionsOverviewController.GetLocationData", (ct) =>
            {
                ProductionsOverviewLocationModel model = null;
                using (var readableDb = mDbService.CreateReadable())
                {
                    var location = mLocationManager.GetData(readableDb, locationId);
                    if (location != null)
                    {
                        model = CreateOverviewLocationModel(readableDb, location);
                    }
                }

                return PackageTaskResult(model);
            });
        }

        /// <summary>
        /// Production data is read as of the current UTC time in ticks. Any production type other
        /// than the four supported ones returns null, which the callers above treat as "skip".
        /// </summary>
        private ProductionsOverviewLocationModel CreateOverviewLocationModel(global::MOB.Common.DB.DatabaseUnitOfWork readableDb, MILEZO.MOB.Data.Locations.Location location)
        {
            var prodData = mProductionHelper.GetLocationProductionData(readableDb, location.Id, DateTime.UtcNow.Ticks);
            if (prodData.ProductionType == ProductionType.ChickenBroiler || prodData.ProductionType == ProductionType.Ducks || prodData.ProductionType == ProductionType.Turkey || prodData.ProductionType == ProductionType.LayerCommercial)
            {
                // The location's ProductionType is overwritten in memory with the resolved type
                // before ProductionTypeProperty wraps the location, so GetDisplay works from the
                // production actually found.
                location.ProductionType = (int)prodData.ProductionType;

                var prodType = new MILEZO.MOB.Data.Locations.Property.ProductionTypeProperty();
                prodType.Obj = location;
                prodType.Initialize();

                return new ProductionsOverviewLocationModel()
                {
                    ProdData = prodData,
                    LocationName = location.Name,
                    ProductionName = prodData.Name,
                    ProductionType = prodType.GetDisplay()
                };
            }

            return null;
        }

        /// <summary>
        /// The controller is resolved before any task is scheduled. An unsupported type returns an
        /// error task at once, without touching the database. The cancellation token is passed
        /// through to the type-specific controller.
        /// </summary>
        public Task<MilezoEventArgs<ProductionsOverviewData>> GetOverviewData(ProductionData productionData)
        {
            var controller = GetProductionController(productionData.ProductionType);
            if (controller == null)
            {
                return PackageTaskNullObjError<ProductionsOverviewData>();
            }

            return PerformTask("ProductionsOverviewController.GetOverviewData", (ct) =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    var overViewData = controller.GetOverviewData(readableDb, productionData, ct);
                    return PackageTaskResult(overViewData);
                }
            });
        }

        /// <summary>
        /// The task name carries the location id and the batch day, so requests for different days
        /// are tracked separately. CancelGetOverviewDayData must build exactly the same string,
        /// including the space before the underscore. For example, location L and day 5 give
        /// "ProductionsOverviewController.GetOverviewDayData _L_5".
        /// </summary>
        public Task<MilezoEventArgs<ProductionsOverviewDayCardModel>> GetOverviewDayData(ProductionData productionData, int batchDay = 0)
        {
            var controller = GetProductionController(productionData.ProductionType);
            if (controller == null)
            {
                return PackageTaskNullObjError<ProductionsOverviewDayCardModel>();
            }

            return PerformTask($"ProductionsOverviewController.GetOverviewDayData _{productionData.LocationId}_{batchDay}", (ct) =>
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    var overViewDayData = controller.GetOverviewDayData(readableDb, productionData, batchDay, ct);
                    return PackageTaskResult(overViewDayData);
                }
            });
        }

        /// <summary>
        /// Only a request whose location id and batch day match a pending GetOverviewDayData call
        /// is cancelled.
        /// </summary>
        public void CancelGetOverviewDayData(ProductionData productionData, int batchDay)
        {
            mTaskHelper.CancelRequest($"ProductionsOverviewController.GetOverviewDayData _{productionData.LocationId}_{batchDay}");
        }

        /// <summary>
        /// Runs synchronously on the caller's thread, without a task or a database read here. It
        /// returns null for an unsupported production type.
        /// </summary>
        public List<ProductionMenuGroupData> GetMenuGroupDatas(ProductionData productionData)
        {
            var productionController = GetProductionController(productionData.ProductionType);
            if (productionController == null)
            {
                return null;
            }

            return productionController.GetMenuGroupDatas(productionData);
        }

        /// <summary>
        /// Performs a synchronous database read. A null prodData returns false without opening a
        /// database.
        /// </summary>
        public bool IsBFNIntegrated(ProductionData prodData)
        {
            bool value;
            if (prodData != null)
            {
                using (var readableDb = mDbService.CreateReadable())
                {
                    value = mLocationManager.IsLocationHasBFNConnect(readableDb, prodData.LocationId);
                }
            }
            else
            {
                return false;
            }

            return value;
        }

        /// <summary>
        /// Maps each supported production type to its controller class, resolved from the container
        /// on every call. Any other type returns null, and every caller checks for that.
        /// </summary>
        private IProductionController GetProductionController(ProductionType type)
        {
            switch (type)
            {
                case ProductionType.Turkey:
                    return mContainer.GetInstance<TurkeyProductionController>();
                case ProductionType.ChickenBroiler:
                    return mContainer.GetInstance<BroilerProductionController>();
                case ProductionType.Ducks:
                    return mContainer.GetInstance<DuckBroilerProductionController>();
                case ProductionType.LayerCommercial:
                    return mContainer.GetInstance<LayerCommercialProductionController>();
                default:
                    return null;
            }
        }
    }
}
