/*
 * Binds the shared move flow to the duck broiler types and overrides nothing, so adding, editing
 * and saving a move all run exactly as in the base controller. Saving checks that the target house
 * is empty and can write a house-empty record through the duck house-empty manager. The
 * property-change handler only marks the changed field dirty and asks for no refreshes.
 */
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;

using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;

using MILEZO.MOB.Data.Masterdata.AnimalCatcher;

using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.Moves;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveIns;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty;

using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Locations;

using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.Plugins.Productions.Core.Errors;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.Moves
{
    /// <summary>
    /// Duck broiler moves use the shared move behaviour unchanged, bound to the duck move,
    /// house-empty and move-in types and managers.
    /// </summary>
    public class DuckBroilerMoveController : BaseMoveController<DuckBroilerMove, DuckBroilerMoveManager, DuckBroilerHouseEmpty, DuckBroilerHouseEmptyManager, DuckBroilerMoveIn, DuckBroilerMoveInManager>
    {

        /// <summary>
        /// Hands every dependency to the base unchanged. The base builds its own error helper, so
        /// this class keeps no state of its own.
        /// </summary>
        public DuckBroilerMoveController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            DuckBroilerMoveManager manager, DuckBroilerHouseEmptyManager houseEmptyManager,
            FarmTimeZoneHelper farmTimeZoneHelper, LocationManager locationManager,
            DuckBroilerMoveInManager moveInManager, AnimalCatcherManager animalCatcherManager,
            ProductionsHelper productionHelper) : base(schedulerProvider, dbService, manager, houseEmptyManager, farmTimeZoneHelper,
                locationManager, moveInManager, animalCatcherManager, productionHelper)
        {
        }
    }
}
