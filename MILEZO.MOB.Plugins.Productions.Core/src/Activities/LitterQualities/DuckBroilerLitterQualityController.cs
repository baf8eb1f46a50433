/*
 * Duck-broiler litter-quality controller. It binds the base to the duck-broiler model and manager
 * and forwards its dependencies unchanged, so loading, date bounds, permissions and state handling
 * all come from BaseLitterQualityController.
 */
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.LitterQualities;
using MOB.Common.DB;
using MOB.Common.TaskAction;

namespace MILEZO.MOB.Plugins.Productions.Core.Activities.LitterQualities
{
    public class DuckBroilerLitterQualityController : BaseLitterQualityController<DuckBroilerLitterQuality, DuckBroilerLitterQualityManager>
    {
        public DuckBroilerLitterQualityController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, DuckBroilerLitterQualityManager litterQualityManager, ProductionsHelper productionHelper) : base(schedulerProvider, dbService, litterQualityManager, productionHelper)
        {
        }
    }
}
