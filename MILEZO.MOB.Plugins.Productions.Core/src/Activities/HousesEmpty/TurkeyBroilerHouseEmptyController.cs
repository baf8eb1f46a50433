/*
 * Turkey-broiler house-empty controller. It binds the base to the turkey-broiler model and manager
 * and forwards its dependencies unchanged, so loading, date bounds, permissions and state handling
 * all come from BaseHouseEmptyController.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.HousesEmpty
{
    public class TurkeyBroilerHouseEmptyController : BaseHouseEmptyController<TurkeyBroilerHouseEmpty, TurkeyBroilerHouseEmptyManager>
    {
        public TurkeyBroilerHouseEmptyController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, TurkeyBroilerHouseEmptyManager houseEmptyManager,
            ProductionsHelper productionHelper) : base(schedulerProvider, dbService, houseEmptyManager, productionHelper)
        {
        }
    }
}
