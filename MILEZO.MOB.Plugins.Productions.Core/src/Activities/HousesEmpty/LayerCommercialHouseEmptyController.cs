/*
 * Layer-commercial house-empty controller. It binds the base to the layer-commercial model and
 * manager and forwards its dependencies unchanged, so loading, date bounds, permissions and state
 * handling all come from BaseHouseEmptyController.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Activities.HousesEmpty;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.HousesEmpty
{
    public class LayerCommercialHouseEmptyController : BaseHouseEmptyController<LayerCommercialHouseEmpty, LayerCommercialHouseEmptyManager>
    {
        public LayerCommercialHouseEmptyController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService,
            LayerCommercialHouseEmptyManager houseEmptyManager, ProductionsHelper productionHelper) : base(schedulerProvider, dbService, houseEmptyManager, productionHelper)
        {
        }
    }
}
