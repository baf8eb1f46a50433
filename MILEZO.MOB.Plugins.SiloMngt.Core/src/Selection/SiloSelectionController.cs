/*
 * Builds the list of silos offered for selection, with each entry holding a silo's id and name. A
 * request runs as a named task through the base controller on the medium-priority scheduler and
 * opens its own readable database unit of work. When LocationId is null, every configured silo of
 * the selected farm is returned in priority order. Otherwise only configured silos linked to that
 * location are returned, in the order of the location rows. LocationId must be set before the
 * request is made, because it is read when the task runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.Selection
{
    public class SiloSelectionController : CoreController, IObjectSelectionController
    {
        private readonly IDatabaseService mDbService;
        private readonly SiloManager mSiloManager;
        private readonly SiloLocationManager mSiloLocationManager;

        /// <summary>
        /// Object creation is not offered from this selection.
        /// </summary>
        public bool CanCreate => false;

        public string LocationId { get; set; }

        public SiloSelectionController(
            ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            SiloManager siloManager, SiloLocationManager siloLocationManager) :
            base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mSiloManager = siloManager;
            mSiloLocationManager = siloLocationManager;
        }
        
        public Task<MilezoEventArgs<List<ObjectSelectionRefObjData>>> GetObjSelectionRefObjData()
        {
            // The task name joins the class and method names, for example
            // "SiloSelectionController.GetObjSelectionRefObjData".
            return PerformTask<MilezoEventArgs<List<ObjectSelectionRefObjData>>>(nameof(SiloSelectionController) + "." + nameof(GetObjSelectionRefObjData), ct =>
            {
                // The unit of work is disposed when the task finishes, so both helpers must finish
                // reading before they return.
                using (var db = mDbService.CreateReadable())
                {
                    // Only null selects the unfiltered path, so an empty string is treated as a
                    // location id and usually matches nothing.
                    if (this.LocationId == null)
                    {
                        return PackageTaskResult(GetData(db));
                    }
                    else
                    {
                        return PackageTaskResult(GetDataByLocation(db, LocationId));
                    }

                }
            });
        }

        private List<ObjectSelectionRefObjData>
            GetData(DatabaseUnitOfWork readableDb)
        {
            var result = new List<ObjectSelectionRefObjData>();
            var dataList = mSiloManager.GetDataQueryBySelectedFarm(readableDb).OrderBy(x => x.Priority)
                .ToList();
            foreach (var siloData in dataList)
            {
                // Silos that are not configured are left out, even though they were already loaded
                // and sorted.
                if(siloData.IsConfigured())
                result.Add(new ObjectSelectionRefObjData(siloData.Id,siloData.Name));
            }
            return result;
        }
        
        private List<ObjectSelectionRefObjData>
            GetDataByLocation(DatabaseUnitOfWork readableDb,string locationId)
        {
            var result = new List<ObjectSelectionRefObjData>();
            // These are the silo-to-location links of the selected farm that point at the
            // requested location.
            var siloLocationList = mSiloLocationManager.GetDataQueryBySelectedFarm(readableDb).Where(x=>x.LocationId==locationId).ToList();
            var siloList = mSiloManager.GetDataQueryBySelectedFarm(readableDb).OrderBy(x => x.Priority)
                .ToList();
            
            // The result follows the order of the location links, not silo priority, and two links
            // to the same silo produce that silo twice.
            foreach (var siloLocation in siloLocationList)
            {
                var siloData = siloList.FirstOrDefault(i => i.Id == siloLocation.SiloId);
                // A link whose silo is not among the selected farm's silos finds null and is
                // skipped, as is an unconfigured silo.
                if (siloData != null && siloData.IsConfigured())
                    result.Add(new ObjectSelectionRefObjData(siloData.Id, siloData.Name));
            }
            return result;
        }
        

        /// <summary>
        /// The interface method is implemented explicitly and passes the call on to the base
        /// controller's cancellation.
        /// </summary>
        void IObjectSelectionController.CancelAllRequests()
        {
            base.CancelAllRequests();
        }
        
    }
}
