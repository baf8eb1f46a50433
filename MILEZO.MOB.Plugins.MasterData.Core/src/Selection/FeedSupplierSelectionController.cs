/*
 * Builds the selection list of feed suppliers for the selected farm as id and name pairs, and
 * tells the caller whether the current user may create, update or delete them. Each list request
 * runs through PerformTask on the medium-priority scheduler given to the base class and opens its
 * own readable unit of work. CancelAllRequests on the interface forwards to the base class so
 * those running tasks can be stopped.
 */
using System.Collections.Generic;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.Data.Masterdata.FeedSuppliers;
using MILEZO.MOB.Data.Permissions;
using MOB.Common.DB;
using MOB.Common.TaskAction;
using System.Threading.Tasks;
using SimpleInjector;

namespace MILEZO.MOB.Plugins.MasterData.Core.Selection
{
    public class FeedSupplierSelectionController : CoreController, IObjectSelectionController
    {
        private readonly IDatabaseService mDbService;
        private readonly FeedSupplierManager mFeedSupplierManager;

        /// <summary>
        /// All three permission properties check the same write permission, and each read runs the
        /// check again instead of caching it.
        /// </summary>
        public virtual bool CanCreate { get { return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MASTERDATA); } }

        public virtual bool CanUpdate { get { return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MASTERDATA); } }

        public virtual bool CanDelete { get { return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MASTERDATA); } }

        public FeedSupplierSelectionController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            FeedSupplierManager feedSupplierManager)
            : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mFeedSupplierManager = feedSupplierManager;
        }

        public Task<MilezoEventArgs<List<ObjectSelectionRefObjData>>> GetObjSelectionRefObjData()
        {
            return PerformTask("FeedSupplierSelectionController.GetObjSelectionRefObjData",
                (ct) =>
                {
                    using (DatabaseUnitOfWork readableDb = mDbService.CreateReadable())
                    {
                        var ret = new List<ObjectSelectionRefObjData>();
                        // Only the id and name of each supplier go into the result. The list is
                        // fully built before the unit of work is disposed, and a query with no
                        // rows yields an empty list.
                        foreach (var feedSupplier in mFeedSupplierManager.GetDataQueryBySelectedFarm(readableDb))
                            ret.Add(new ObjectSelectionRefObjData(feedSupplier.Id, feedSupplier.Name));

                        return PackageTaskResult(ret);
                    }
                });
        }

        /// <summary>
        /// This is an explicit implementation, so the simple-name call inside resolves to the
        /// inherited member and not to this method, which means it does not recurse.
        /// </summary>
        void IObjectSelectionController.CancelAllRequests()
        {
            CancelAllRequests();
        }
    }
}
