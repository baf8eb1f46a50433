/*
 * Builds the selectable locations of the selected farm as id and name pairs.
 * GetObjSelectionRefObjData runs inside the inherited PerformTask and loads the farm's locations
 * through a readable unit of work. It then narrows them in memory by the optional ProdType and by
 * the FilterIds exclusion list, and wraps the remaining pairs with PackageTaskResult.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Core.ResourcesData.Controllers.Selection;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Locations;
using MILEZO.Shared.Core.Enums;
using SimpleInjector;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Main.Core.Selection
{
    public class LocationSelectionController : CoreController, IObjectSelectionController
    {
        #region Properties, Indexers

        /// <summary>
        /// Null keeps every production type. Otherwise its int value must equal
        /// Location.ProductionType.
        /// </summary>
        public ProductionType? ProdType { get; set; }

        /// <summary>
        /// Ids listed here are removed from the result, not kept. A null or empty list turns this
        /// filter off.
        /// </summary>
        public List<string> FilterIds { get; set; }

        public bool CanCreate => false;

        private readonly IDatabaseService mDbService;
        private readonly LocationManager mLocationManager;

        #endregion

        #region Constructor

        public LocationSelectionController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, LocationManager locationManager) : base(schedulerProvider.MediumPriorityScheduler)
        {
            mDbService = dbService;
            mLocationManager = locationManager;
        }

        #endregion

        #region Methods

        public Task<MilezoEventArgs<List<ObjectSelectionRefObjData>>> GetObjSelectionRefObjData()
        {
            return PerformTask(nameof(LocationSelectionController) + "." + nameof(GetObjSelectionRefObjData),
            ct => {
                using (DatabaseUnitOfWork uow = mDbService.CreateReadable())
                {
                    List<ObjectSelectionRefObjData> refObjData = new List<ObjectSelectionRefObjData>();

                    List<Location> locations = mLocationManager.GetDataQueryBySelectedFarm(uow).ToList();

                    if (ProdType != null)
                    {

                        locations = locations.Where(i => i.ProductionType == (int)ProdType.Value).ToList();
                    }

                    if (FilterIds != null && FilterIds.Any())
                    {
                        // For example, with FilterIds ["a","b"] and locations a, b and c, only c
                        // remains. Contains scans the whole list once for each location.
                        locations = locations.Where(i => !FilterIds.Contains(i.Id)).ToList();
                    }

                    foreach (Location location in locations)
                    {
                        refObjData.Add(new ObjectSelectionRefObjData(location.Id, location.Name));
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
