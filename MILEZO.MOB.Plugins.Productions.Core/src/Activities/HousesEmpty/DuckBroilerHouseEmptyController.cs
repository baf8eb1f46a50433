/*
 * Duck-broiler house-empty controller. It binds the base to the duck-broiler model and manager and
 * forwards its dependencies unchanged, so loading, date bounds, permissions and state handling all
 * come from BaseHouseEmptyController.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.HousesEmpty
{
    public class DuckBroilerHouseEmptyController : BaseHouseEmptyController<DuckBroilerHouseEmpty, DuckBroilerHouseEmptyManager>
    {
        public DuckBroilerHouseEmptyController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            DuckBroilerHouseEmptyManager houseEmptyManager, ProductionsHelper productionHelper) : base(schedulerProvider, dbService, houseEmptyManager, productionHelper)
        {
        }
    }
}
