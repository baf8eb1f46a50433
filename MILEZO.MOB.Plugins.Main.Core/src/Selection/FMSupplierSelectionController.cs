/*
 * Lists every FM supplier as id and name pairs for a selection view, with create, update and
 * delete reported as unavailable. GetObjSelectionRefObjData runs inside the inherited PerformTask,
 * reads the suppliers through a readable unit of work and wraps the pairs with PackageTaskResult.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.FeedOrders.FMSuppliers;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Main.Core.Selection
{
    public class FMSupplierSelectionController : CoreController, IObjectSelectionController
    {
        #region Properties, Indexers

        public bool CanCreate => false;

        public bool CanUpdate => false;

        public bool CanDelete => false;

        private readonly IDatabaseService mDbService;
        private readonly FMSupplierManager mFMSupplierManager;

        #endregion

        #region Constructor

        public FMSupplierSelectionController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, FMSupplierManager fmSupplierManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mFMSupplierManager = fmSupplierManager;
        }

        #endregion

        #region Methods

        public Task<MilezoEventArgs<List<ObjectSelectionRefObjData>>> GetObjSelectionRefObjData()
        {
            return PerformTask(nameof(FMSupplierSelectionController) + "." + nameof(GetObjSelectionRefObjData),
            ct => {
                using (DatabaseUnitOfWork uow = mDbService.CreateReadable())
                {
                    List<ObjectSelectionRefObjData> refObjData = new List<ObjectSelectionRefObjData>();

                    // No filter or sort is applied, so the pairs come in whatever order the
                    // manager's query yields. The loop stays inside the using block, so the unit
                    // of work is still open while the query is enumerated.
                    foreach (FMSupplier supplier in mFMSupplierManager.GetAllQuery(uow))
                    {
                        refObjData.Add(new ObjectSelectionRefObjData(supplier.Id, supplier.Name));
                    }

                    return PackageTaskResult(refObjData);
                }
            });
        }

        /// <summary>
        /// Forwards the interface's cancel call to the inherited CancelAllRequests.
        /// </summary>
        void IObjectSelectionController.CancelAllRequests()
        {
            base.CancelAllRequests();
        }

        #endregion
    }
}
