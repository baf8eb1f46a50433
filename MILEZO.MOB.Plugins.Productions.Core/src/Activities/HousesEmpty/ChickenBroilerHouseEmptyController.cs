/*
 * Chicken-broiler house-empty controller. It binds the base to the chicken-broiler model and
 * manager and forwards its dependencies unchanged, so loading, date bounds, permissions and state
 * handling all come from BaseHouseEmptyController.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Activities.HousesEmpty;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.HousesEmpty
{
    public class ChickenBroilerHouseEmptyController : BaseHouseEmptyController<ChickenBroilerHouseEmpty, ChickenBroilerHouseEmptyManager>
    {
        public ChickenBroilerHouseEmptyController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            ChickenBroilerHouseEmptyManager houseEmptyManager, ProductionsHelper productionHelper) : base(schedulerProvider, dbService, houseEmptyManager, productionHelper)
        {
        }
    }
}
