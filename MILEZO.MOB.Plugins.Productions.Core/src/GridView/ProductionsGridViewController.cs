/*
 * Builds grid-view data for a production by picking a controller specific to its production type
 * and running it as a background task against a read-only database unit of work. GetGridViewData
 * resolves that controller first and returns a null-object error task when the type has none.
 * Otherwise it queues the work through PerformTask, whose scheduler comes from the base
 * constructor. Only Turkey currently maps to a controller.
 */
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.Grid;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Productions.Core.GridView.Turkey;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.Productions.Core.GridView
{
    public class ProductionsGridViewController : CoreController
    {
        private Container mContainer;
        private IDatabaseService mDbService;
        private ProductionsHelper mProductionHelper;

        public string Title => ProductionsStrings.LeftMenu_ProductionsOverview;

        /// <summary>
        /// The provider's medium-priority scheduler is handed to the base controller rather than
        /// kept here.
        /// </summary>
        public ProductionsGridViewController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, Container container, ProductionsHelper productionHelper) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mContainer = container;
            mProductionHelper = productionHelper;
        }

        public Task<MilezoEventArgs<ProductionsGridViewData>> GetGridViewData(ProductionData productionData)
        {
            // The controller is resolved before any task is queued, so an unsupported type fails
            // at once without scheduling work.
            IGridViewController controller = GetProductionController(productionData.ProductionType);
            if(controller == null)
            {
                return PackageTaskNullObjError<ProductionsGridViewData>();
            }
            // The task name is built from the class and method names, and DenyChildAttach stops
            // tasks started inside the delegate from attaching as children.
            return PerformTask($"{nameof(ProductionsGridViewController)}.{nameof(GetGridViewData)}", (ct) =>
            {
                // The unit of work is disposed as soon as the delegate returns, so the controller
                // must finish all reads inside this call.
                using (DatabaseUnitOfWork work = mDbService.CreateReadable())
                {
                    ProductionsGridViewData gridViewData = controller.GetGridViewData(work, productionData);
                    return PackageTaskResult(gridViewData);
                }
            }, null, TaskCreationOptions.DenyChildAttach);
        }

        private IGridViewController GetProductionController(ProductionType type)
        {
            // Plant_Based, ChickenBroiler and any unlisted type return null, which GetGridViewData
            // turns into an error result. Turkey gets a fresh lookup from the container on every
            // call.
            switch(type)
            {
                case ProductionType.Plant_Based:
                    return null;
                case ProductionType.Turkey:
                   return mContainer.GetInstance<TurkeyGridViewController>();
                case ProductionType.ChickenBroiler:
                default:
                    return null;
            }
        }
    }
}
