/*
 * Binds the generic move-out controller to the chicken broiler move-out and house-empty models and
 * their managers, adding no behavior of its own.
 */
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Masterdata.AnimalCatcher;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.MoveOuts;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.MoveOuts
{
    public class ChickenBroilerMoveOutController : BaseMoveOutController<ChickenBroilerMoveOut, ChickenBroilerMoveOutManager, ChickenBroilerHouseEmpty, ChickenBroilerHouseEmptyManager>
    {
        /// <summary>
        /// Passes every dependency unchanged to the base constructor; because nothing is
        /// overridden, the date limit from the previous root activity and the house-empty stamped
        /// one second after the move-out work exactly as in BaseMoveOutController.
        /// </summary>
        public ChickenBroilerMoveOutController(ITaskSchedulerProvider schedulerProvider,
                                               IDatabaseService dbService,
                                               ChickenBroilerMoveOutManager manager,
                                               ChickenBroilerHouseEmptyManager houseEmptyManager,
                                               FarmTimeZoneHelper farmTimeZoneHelper,
                                               LocationManager locationManager,
                                               AnimalCatcherManager animalCatcherManager,
                                               ProductionsHelper productionHelper
                ) : base(schedulerProvider, dbService, manager, houseEmptyManager, farmTimeZoneHelper, locationManager, animalCatcherManager, productionHelper)
        {

        }
    }
}
